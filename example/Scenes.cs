using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: each builder creates a scene's objects with their components, as Unity
/// loads them from a scene file, and sets the inspector data that the code reads. Scene files are not written.
/// </summary>
public static partial class Scenes
{
    /// <summary>Registers every scene of the build, in the game's build order.</summary>
    public static void Register()
    {
        Host.RegisterScene(0, "Splash", () => Build(Splash));
        Host.RegisterScene(1, "Main", () => Build(Main));
        Host.RegisterScene(2, "InteriorAndUpgrade1", () => Build(InteriorAndUpgrade1));
        Host.RegisterScene(3, "Core", () => Build(Core));
        // No scene of the game loads the fruit market by name; it has an index of its own.
        Host.RegisterScene(4, "Fruit", () => Build(Fruit));
    }

    static void Build(Action builder)
    {
        builder();
        FillPlaceholders();
    }

    #region Helpers
    /// <summary>A new object with a component of T, under parent.</summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        return Add<Transform>(name, parent, active).gameObject;
    }

    /// <summary>A data asset of src/Data (JSON), loaded into its ScriptableObject as Unity loads the asset.</summary>
    public static T Asset<T>(string file) where T : ScriptableObject
    {
        return JsonUtility.FromJson<T>(System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Data", file)));
    }

    /// <summary>A private [SerializeField] field, as the scene file sets it.</summary>
    public static void Set(object owner, string field, object value)
    {
        owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
    }

    /// <summary>The loading panel's GoToScene with its tips, as each scene holds it.</summary>
    static GoToScene Loading(Transform canvas)
    {
        var go = Add<GoToScene>("GoToScene", canvas);
        go.strTips = Strings("tip", 5);
        go.objScenePanel = Obj("ScenePanel", canvas, false);
        return go;
    }

    /// <summary>Texts for a field of strings the inspector holds.</summary>
    public static string[] Strings(string prefix, int count)
    {
        return Enumerable.Range(1, count).Select(i => prefix + " " + i).ToArray();
    }

    /// <summary>
    /// What a scene file holds beyond its builder: a field typed as a script of the scene points at that
    /// script, and any other engine-typed field left null (and each null element of an array or list the
    /// builder sized) gets a new placeholder object, under the object that refers to it.
    /// </summary>
    static void FillPlaceholders()
    {
        var scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true);
        foreach (var script in scripts.Where(s => s.GetType().Assembly != typeof(GameObject).Assembly))
            Fill(script, script.transform, scripts, 0);
    }

    static void Fill(object owner, Transform at, MonoBehaviour[] scripts, int depth)
    {
        for (Type t = owner.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector)) || f.IsNotSerialized || f.IsInitOnly) continue;
                object value = f.GetValue(owner);
                if (value == null || (value is UnityEngine.Object o && o == null))
                {
                    object made = Placeholder(f.FieldType, f.Name, at, scripts);
                    if (made != null) f.SetValue(owner, made);
                }
                else if (value is IList list && !(value is UnityEngine.Object))
                {
                    Type element = value.GetType().IsArray ? value.GetType().GetElementType() : value.GetType().GetGenericArguments().FirstOrDefault();
                    for (int i = 0; i < list.Count; i++)
                        if (list[i] == null) list[i] = Placeholder(element, f.Name + i, at, scripts);
                        else if (Data(list[i]) && depth < 3) Fill(list[i], at, scripts, depth + 1);
                }
                else if (Data(value) && depth < 3) Fill(value, at, scripts, depth + 1);
            }
    }

    static bool Data(object value)
    {
        Type t = value.GetType();
        return t.IsClass && t.IsSerializable && !(value is UnityEngine.Object) && !(value is string) && t.Assembly != typeof(object).Assembly;
    }

    static object Placeholder(Type type, string name, Transform at, MonoBehaviour[] scripts)
    {
        if (type == null || !typeof(UnityEngine.Object).IsAssignableFrom(type) || type.IsAbstract) return null;
        if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(GameObject).Assembly)
            return scripts.FirstOrDefault(type.IsInstanceOfType);
        if (type == typeof(GameObject)) return Obj(name, at);
        if (typeof(Transform).IsAssignableFrom(type)) return Obj(name, at).transform;
        if (typeof(Component).IsAssignableFrom(type)) return Add<Component>(name, at).gameObject.AddComponent(type);
        if (typeof(ScriptableObject).IsAssignableFrom(type)) return null;
        return Activator.CreateInstance(type);
    }
    #endregion

    #region Scene 0: Splash
    /// <summary>Splash: its GoToScene (tips, tip text, loading panel), the time source and the music object kept across scenes.</summary>
    public static void Splash()
    {
        Add<Camera>("Main Camera").tag = "MainCamera";
        var canvas = Obj("Canvas");
        var go = Loading(canvas.transform);
        go.txtTip = Add<Text>("TxtTip", go.objScenePanel.transform);
        Add<GetDateTime>("GetDateTime");
        Add<Splash>("Splash");
        var music = Add<MainAudio>("MainAudio");
        music.tag = "MainAudio";
        music.gameObject.AddComponent<AudioSource>().loop = true;
    }
    #endregion
}
