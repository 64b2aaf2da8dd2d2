using System;
using System.Linq;
using UnityEngine;

/// <summary>Finding the map's objects and reading its stored times.</summary>
public abstract class MapTest : GameTest
{
    /// <summary>The object at a path of names ("Level 3/Stars"), active or not.</summary>
    protected static GameObject Named(string path)
    {
        string[] names = path.Split('/');
        return UnityEngine.Object.FindObjectsOfType<Transform>(true).First(t => At(t, names)).gameObject;
    }

    static bool At(Transform t, string[] names)
    {
        for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.name != names[i]) return false;
        return true;
    }

    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>(true).First(); }

    /// <summary>A time as the game stores it: "Y,M,D,h,m,s".</summary>
    protected static string Stamp(DateTime t) { return $"{t.Year},{t.Month},{t.Day},{t.Hour},{t.Minute},{t.Second}"; }

    protected static DateTime Parse(string stamp)
    {
        int[] v = stamp.Split(',').Select(int.Parse).ToArray();
        return new DateTime(v[0], v[1], v[2], v[3], v[4], v[5]);
    }
}
