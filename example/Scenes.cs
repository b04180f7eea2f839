/*
 * Builds each scene for Engine.LayOut as its scene file would: a "Canvas" object carrying
 * CanvasManagment, its CurrentScene, the section object that scene uses, and the extra objects the
 * scripts look up. Fill creates one object per GameObject field of a section through reflection,
 * Menu makes list entries whose objects start inactive, and Child, Box and Cash add parented
 * objects, collider boxes and a cash label. It runs inside Engine.Frame right after Objects is
 * cleared, so everything made here belongs to the new scene, and its Start methods run in that
 * same frame. Object names equal field names, which is how Program and the tests find them.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The six scenes by build index, laid out in code as their scene files would be: a canvas with
/// CanvasManagment and the objects its inspector fields name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// An index outside 0..5 yields just the canvas with CanvasManagment's default CurrentScene and
    /// no section.
    /// </summary>
    public static void LayOut(int index)
    {
        GameObject canvas = new GameObject("Canvas");
        CanvasManagment c = canvas.AddComponent<CanvasManagment>();
        switch (index)
        {
            case 0:
                c.CurrentScene = CanvasManagment.MyScene.Mainmenu;
                // Only ExitDialog starts hidden; every other GameObject field of MM starts active.
                c.MainMenu = Fill(new CanvasManagment.MM(), "ExitDialog");
                Cash();
                break;
            case 1:
                c.CurrentScene = CanvasManagment.MyScene.PlayerSelection;
                // The windows and banners listed start hidden; the remaining fields, such as
                // SelectButton and PurchaseButton, start active.
                c.PlayerSelection = Fill(new CanvasManagment.CS(), "CoomingSoonBanner", "PurchaseBanner", "PurchaseButton",
                    "Purchase_VideoWindow", "CongratsOnCoinWindow", "UnlockedPlayerWindow", "videonotavailable");
                // The Button and the "Price" Text are where the tests read interactable and the
                // "$1000" price label.
                c.PlayerSelection.SelectButton.AddComponent<Button>();
                Child(c.PlayerSelection.PurchaseButton, "Price").AddComponent<Text>();
                // A completed rewarded video pays this 500.
                c.PlayerSelection.RewardAmount = 500;
                // Hero is free, Knight is locked at 1000 and Ghost is marked coming soon, so with
                // 1500 cash buying Knight leaves 500.
                c.PlayerSelection.Players = Menu("Hero", "Knight", "Ghost");
                c.PlayerSelection.Players[1].Locked = true;
                c.PlayerSelection.Players[1].Price = 1000;
                c.PlayerSelection.Players[2].CoomingSoon = true;
                Cash();
                break;
            case 2:
                c.CurrentScene = CanvasManagment.MyScene.Levelselection;
                // Five locks Lock0..Lock4, all active; with LockedLevel 2 the tests expect
                // Lock0..Lock2 to be turned off.
                c.LevelSelecion = new CanvasManagment.LS { Locks = Enumerable.Range(0, 5).Select(i => new GameObject("Lock" + i)).ToArray() };
                break;
            case 3:
                c.CurrentScene = CanvasManagment.MyScene.Loading;
                // The bar starts empty so its progress can be read after a given number of frames.
                c.Loading = new CanvasManagment.LD { FillerImage = new GameObject("FillerImage") };
                c.Loading.FillerImage.AddComponent<Image>().fillAmount = 0;
                break;
            case 4:
                c.CurrentScene = CanvasManagment.MyScene.GamePlay;
                // The win handler pauses this source; the test reads Paused from the canvas.
                canvas.AddComponent<AudioSource>();
                c.GamePlay = Fill(new CanvasManagment.GP(), "YouWin", "YouLoss", "YouDrown", "GameOver", "Busted", "Objective",
                    "WatchVideo", "PauseWindow", "SettingWindow", "SteeringOr3d");
                GameObject player = c.GamePlay.Player;
                player.AddComponent<Animator>();
                player.AddComponent<PlayerController>();
                player.AddComponent<AnimatorReseter>();
                // Feet sit at y 0.5, above the Ground box, whose top is at y 0.1 (centre 0, height
                // 0.2); the hidden Building spans y -0.5..1.5 and z 0.7..0.9.
                GameObject feet = Child(player, "Feet");
                feet.transform.position = new Vector3(0, 0.5f, 0);
                feet.AddComponent<GroundChecker>();
                Box("Ground", new Vector3(0, 0, 0), new Vector3(10, 0.2f, 10));
                Box("Building", new Vector3(0, 0.5f, 0.8f), new Vector3(2, 2, 0.2f)).SetActive(false);
                GameObject bars = new GameObject("StatusBar");
                StatusBar status = bars.AddComponent<StatusBar>();
                // Both bars start full, since an Image's fill starts at 1.
                status.Life = Child(bars, "Life").AddComponent<Image>();
                status.Stamina = Child(bars, "Stamina").AddComponent<Image>();
                EnmyAI enemy = new GameObject("Enemy").AddComponent<EnmyAI>();
                // PowerScript holds the enemy, and the test sees its Power of 0.3 appear as the
                // EnemyPower fill.
                enemy.Power = 1;
                GameObject power = new GameObject("EnemyPower");
                power.AddComponent<Image>();
                power.AddComponent<PowerScript>().power = enemy;
                new GameObject("Touch").AddComponent<TouchInput>();
                Cash();
                break;
            case 5:
                c.CurrentScene = CanvasManagment.MyScene.ChrachterCustomize;
                // Each menu has three entries whose objects start hidden.
                c.ChrachterCustomize = new CanvasManagment.CC
                {
                    Halmets = Menu("Halmet0", "Halmet1", "Halmet2"),
                    Weapons = Menu("Weapon0", "Weapon1", "Weapon2"),
                    Shields = Menu("Shield0", "Shield1", "Shield2")
                };
                break;
        }
    }

    /// <summary>Gives each GameObject field of a section an object of its name; the named ones start off.</summary>
    static T Fill<T>(T section, params string[] off)
    {
        // Only fields typed exactly GameObject are filled; a name in off that matches no field is
        // ignored and that object stays active.
        foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            GameObject o = new GameObject(f.Name);
            o.SetActive(!off.Contains(f.Name));
            f.SetValue(section, o);
        }
        return section;
    }

    /// <summary>Entries whose objects start off; the scene's Start turns the chosen ones on.</summary>
    static CanvasManagment.PlayerMenu[] Menu(params string[] names)
    {
        return names.Select(n =>
        {
            GameObject o = new GameObject(n);
            o.SetActive(false);
            return new CanvasManagment.PlayerMenu { Player = o };
        }).ToArray();
    }

    /// <summary>
    /// The child is inactive whenever its parent is, but keeps its own world position.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent.transform);
        return o;
    }

    static GameObject Box(string name, Vector3 position, Vector3 size)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        // The collider's centre stays zero, so the box is centred on position.
        o.AddComponent<BoxCollider>().size = size;
        return o;
    }

    /// <summary>
    /// A "CashLabel" whose updatecash writes the cash into its Text, seen as "$ 1234" in the tests.
    /// </summary>
    static void Cash()
    {
        GameObject label = new GameObject("CashLabel");
        label.AddComponent<Text>();
        label.AddComponent<updatecash>();
    }
}
