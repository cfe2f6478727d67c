using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The jobs' scenes, built in code as a scene would hold them (no scene files, blank art), each with
/// the camera and a ProjectManager. The example plays them; the tests drive them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each scene build replaces this, so these helpers always read the latest scene's manager.
    /// </summary>
    public static ProjectManager manager;

    /// <summary>The screen point over world x, y, the camera being at the origin.</summary>
    public static Vector3 At(float x, float y) => new Vector3(640 + 100 * x, 360 + 100 * y);

    /// <summary>
    /// Sounds are indexed by the enum's value, which matches the order Basics builds the sources
    /// in.
    /// </summary>
    public static bool Playing(SoundName sound) => manager.sounds[(int)sound].isPlaying;

    /// <summary>
    /// Names come in the enum's order, not the order the sounds started. The result is an empty
    /// string when none plays.
    /// </summary>
    public static string Playing() => string.Join(", ", Enum.GetValues<SoundName>().Where(Playing));

    /// <summary>
    /// Use this only for objects that have a SpriteRenderer, as Sprite and Animated give. A shown
    /// object must be active in the hierarchy and have its renderer on.
    /// </summary>
    public static bool Shown(GameObject obj) => obj.activeInHierarchy && obj.GetComponent<SpriteRenderer>().enabled;

    public static GameObject Effect(Particle_name name) => manager.particles[(int)name];

    public static Baby_Script_f Baby(string msg, bool AsfScene = false) => Host.Load(() =>
    {
        Basics();
        // The collider is what a press must hit. The script's currentPacket is this same object.
        var packet = new GameObject("packet");
        packet.AddComponent<BoxCollider2D>();
        var script = packet.AddComponent<Baby_Script_f>();
        script.msg = msg;
        script.AsfScene = AsfScene;
        script.currentPacket = packet;
        script.nextPacket = Hidden("next packet");
        script.stitches_layer = Hidden("stitches_layer");
        script.boy = Newborn("boy", AsfScene);
        script.girl = Newborn("girl", AsfScene);
        return script;
    });

    public static BgMove Car() => Host.Load(() =>
    {
        Basics();
        // These are plain objects, found by name in the tests and the example.
        foreach (string part in new[] { "bg", "front", "back", "rim1", "rim2", "car" }) new GameObject(part);
        Sprite("zoomcar", false).tag = "zoomcar";
        Sprite("carscreen", false).tag = "carscreen";
        var button = new GameObject("drive button");
        // The tests check that arrival turns this Button and Image off.
        button.AddComponent<Button>();
        button.AddComponent<Image>();
        var script = button.AddComponent<BgMove>();
        script.indicator = new GameObject("indicator");
        return script;
    });

    /// <summary>Two items, the second on the second trolley and shown by the first's drop.</summary>
    public static Drag Shopping() => Host.Load(() =>
    {
        Basics();
        new GameObject("cart1").transform.position = new Vector3(3, 0);
        new GameObject("cart2").transform.position = new Vector3(3, -2);
        for (int n = 1; n <= 6; n++)
        {
            // Only 1hand starts shown and moving toward the first cart at 3, 0. The other hands
            // start with both helpers off.
            var hand = Sprite(n + "hand", n == 1);
            var move = hand.AddComponent<iTweenMoveHelper>();
            move.target = new Vector2(3, 0);
            move.enabled = n == 1;
            hand.AddComponent<IndicatorDelay>().enabled = false;
        }
        // The juice is built before the milk so the milk can point at it. It stays inactive until
        // the milk's drop.
        Drag second = Item("juice", -2, true);
        second.gameObject.SetActive(false);
        Drag first = Item("milk", 0, false);
        first.nextItem = second.gameObject;
        return first;
    });

    public static Cotton_Scripts_f Cotton() => Host.Load(() =>
    {
        Basics();
        var icon = new GameObject("cotton icon");
        icon.AddComponent<BoxCollider2D>();
        var script = icon.AddComponent<Cotton_Scripts_f>();
        script.cotton_icon = icon;
        script.cotton = Animated("cotton");
        script.medicien = Animated("medicine");
        script.indication = new GameObject("indication");
        script.particle = new GameObject("particle");
        script.currentPacket = new GameObject("packet");
        script.nextPacket = Hidden("next packet");
        script.line = Hidden("line");
        return script;
    });

    public static Drag_Cutter_f Cutter() => Host.Load(() =>
    {
        Basics();
        var cutter = Sprite("cutter", false);
        cutter.transform.position = new Vector3(2, 0);
        cutter.AddComponent<BoxCollider2D>();
        var script = cutter.AddComponent<Drag_Cutter_f>();
        script.Cutter = cutter;
        script.Cutter_icon = Sprite("cutter icon", true);
        script.indication1 = new GameObject("indication1");
        script.Current_Packet = new GameObject("packet");
        script.Marker_line_Packet = new GameObject("marker line");
        script.otherGameObject = new GameObject("skin");
        script.first_layer_Packet = Hidden("first layer");
        script.Next_Packet = Hidden("next packet");
        script.posX = -2;
        return script;
    });

    public static AfterAnim_f Treatment() => Host.Load(() =>
    {
        Basics();
        return new GameObject("spray and bandage").AddComponent<AfterAnim_f>();
    });

    static void Basics()
    {
        // The MainCamera tag lets Camera.main find it. At z -10 it sits in front of the sprites on
        // z 0.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        manager = new GameObject("ProjectManager").AddComponent<ProjectManager>();
        manager.sounds = Enum.GetValues<SoundName>().Select(sound => new GameObject(sound.ToString()).AddComponent<AudioSource>()).ToArray();
        manager.particles = Enum.GetValues<Particle_name>().Select(particle =>
        {
            // Effects start inactive and hide themselves 1 s after each play.
            var effect = Hidden(particle.ToString());
            effect.AddComponent<deactivationAfterTime>().endTime = 1;
            return effect;
        }).ToArray();
    }

    static Drag Item(string tag, float y, bool secondTrolly)
    {
        var item = Sprite(tag, false);
        item.tag = tag;
        // This hidden child is the item as it shows in the cart. After the drop, the tests expect
        // it at local y childPosY, 0.5.
        Sprite(tag + " in cart", false).transform.parent = item.transform;
        item.transform.position = new Vector3(-3, y);
        var drag = item.AddComponent<Drag>();
        drag.tag = tag;
        drag.secondTrolly = secondTrolly;
        // The drop area excludes its edges. For the milk it is x between 2 and 4 and y between -1
        // and 1.
        drag.poxXGre = 2;
        drag.posXLess = 4;
        drag.posYGre = y - 1;
        drag.posYLess = y + 1;
        drag.childPosY = 0.5f;
        return drag;
    }

    /// <summary>In the reveal a baby's sprite and animator start off; in the later scene the baby starts hidden.</summary>
    static GameObject Newborn(string name, bool AsfScene)
    {
        var baby = Animated(name);
        baby.GetComponent<SpriteRenderer>().enabled = AsfScene;
        baby.SetActive(!AsfScene);
        return baby;
    }

    static GameObject Animated(string name)
    {
        var obj = Sprite(name, false);
        // Animators start off, so the tests take an enabled Animator as the sign that an animation
        // was started.
        obj.AddComponent<Animator>().enabled = false;
        return obj;
    }

    static GameObject Sprite(string name, bool shown)
    {
        var obj = new GameObject(name);
        obj.AddComponent<SpriteRenderer>().enabled = shown;
        return obj;
    }

    static GameObject Hidden(string name)
    {
        var obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }
}
