/*
 * Builds the fruit market scene. CustomerFruit gets FruitDb, a customer template and one panel.
 * The preparation is a chain: the fruits on a four-slot shelf move to the weight, and from the
 * weight to the package. The core and time controllers exist but stay inactive, and every mover
 * starts disabled.
 */
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    #region Scene 4: Fruit
    /// <summary>
    /// Fruit: the fruit market. Customers of FruitDb's level come to their panel; one shelf of four fruits, the
    /// scale between it and the press, the refill button.
    /// </summary>
    public static void Fruit()
    {
        Add<Camera>("Main Camera").tag = "MainCamera";
        // The level's controllers, held still: the market reads only the time passed, and its clock stays at 0.
        Add<CoreController>("CoreController", null, false).gameObject.AddComponent<TimeManager>();
        // One hidden prefab serves as both customer templates below.
        var customer = Add<CustomerPrefab>("Customer", Obj("Prefabs", null, false).transform);
        customer.characters = new MeshRenderer[12];
        customer.skeletonAnimationCharacters = new SkeletonAnimation[12];
        var customers = Add<CustomerFruit>("CustomerFruit");
        Set(customers, "fruitDb", Asset<FruitDb>("FruitDb.json"));
        Set(customers, "customerInPrefab", customer.gameObject);
        Set(customers, "customerMainPrefab", customer.gameObject);
        Set(customers, "panelIn", new[] { Add<PanelCustomer>("PanelIn") });

        var preparation = Add<FruitPreparation>("FruitPreparation");
        // A single fruit item, apple, which the package's name matches.
        preparation.friutItems = new[] { new Items { name = "apple", sprite0 = new Sprite[1], sprite1 = new Sprite[1] } };
        preparation.btnFullShelfFriut = Obj("BtnFullShelf", null, false);
        var package = Add<FruitPackage>("Package");
        package.transform.position = new Vector3(4, 0, 0);
        package.goodsSpriteRender = Slots(package.transform);
        Set(package, "name", "apple");
        var weight = Add<FruitWeight>("Weight");
        weight.goodsSpriteRender = Slots(weight.transform);
        // The weight's mover targets the package, and the shelf fruits' movers target the weight.
        weight.move = Mover(weight.gameObject, package.transform);
        weight.btn = Add<Button>("BtnCheck", weight.transform);
        // The check button starts not interactable.
        weight.btn.interactable = false;
        var shelf = Add<FruitShelf>("Shelf");
        shelf.transform.position = new Vector3(-4, 0, 0);
        // Four fruits, matching the four slots that Slots gives the weight and the package.
        var fruits = Enumerable.Range(0, 4).Select(i => Add<SpriteRenderer>("Fruit" + i, shelf.transform)).ToArray();
        Set(shelf, "goodsSpriteRender", fruits);
        Set(shelf, "move", fruits.Select(f => Mover(f.gameObject, weight.transform)).ToArray());
        preparation.shelfFruits = new[] { shelf };

        static SpriteRenderer[] Slots(Transform at)
        {
            return Enumerable.Range(0, 4).Select(i => Add<SpriteRenderer>("Slot" + i, at, false)).ToArray();
        }
        static MoveFruit Mover(GameObject go, Transform target)
        {
            // Added disabled, with speed 20 and its target, so it stays still until enabled.
            var move = go.AddComponent<MoveFruit>();
            move.enabled = false;
            Set(move, "target", target);
            Set(move, "speed", 20f);
            return move;
        }
    }
    #endregion
}
