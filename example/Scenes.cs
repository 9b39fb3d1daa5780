// The host's part for Balanzer: the three scenes, built in code with the public fields wired as the scene files would,
// and what the player, the touch screen and the physics hand to the scripts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Scene names must match LoadScene calls; loading a name not listed here throws when the
        // load runs.
        Host.Scenes["scene_start"] = BuildStart;
        Host.Scenes["scene_main"] = BuildMain;
        Host.Scenes["scene_over"] = BuildOver;
    }

    static void BuildStart()
    {
        GameObject ui = Make("UI", "Untagged", 0, 0, typeof(UIStartManager), typeof(ShareRateCS), typeof(DoubleClickToQuit));
        UIStartManager start = ui.GetComponent<UIStartManager>();
        start.audioSource = Sound(ui, "click");
        // Made a prefab so it is not in the scene; MusicBk objects found later are only copies the
        // start screen makes.
        start.MusicBk = Host.Prefab(new GameObject("MusicBk"));
        Sound(start.MusicBk, "music");
    }

    static void BuildMain()
    {
        Make("Main Camera", "MainCamera", 0, 0, typeof(MoveCamera));
        Make("bg", "Untagged", 0, 0, typeof(MoveBG));
        // A second tile one tile height (12.28) above the first, so the two cover the view.
        Make("bg", "Untagged", 0, 12.28f, typeof(MoveBG));
        // Gaps at -1 and 1, so each group's bricks are mirror images.
        Make("BrickGroupSpawn", "Untagged", 0, 0, typeof(BrickGroupSpawn)).GetComponent<BrickGroupSpawn>().barGroups =
            new[] { BrickGroup("BrickGroup1", -1), BrickGroup("BrickGroup2", 1) };

        // Meet delivers nothing to an object without a Collider2D.
        GameObject ball = Make("ball", "ball", 0, 0, typeof(PlayerController), typeof(SpriteRenderer), typeof(Collider2D));
        PlayerController player = ball.GetComponent<PlayerController>();
        // Tests match on "AudioSource plays heart" and "AudioSource plays crash", so these names
        // must stay.
        player.clips = new[] { new AudioClip { name = "heart" }, new AudioClip { name = "crash" } };
        player.audioMain = ball.AddComponent<AudioSource>();
        // Built and then taken out of the scene, so only Instantiate copies of it take part.
        player.pre_feature = Host.Prefab(Make("feature", "Untagged", 0, 0, typeof(FeatureAnimation), typeof(Rigidbody2D), typeof(SpriteRenderer)));
        player.txt_score = new GameObject("txt_score").AddComponent<Text>();

        // 1.8 below the camera; a test expects the bar to keep that distance.
        DragStickBar bar = Make("stickBar", "Untagged", 0, -1.8f, typeof(DragStickBar)).GetComponent<DragStickBar>();
        bar.dragEvent = new GameObject("touchPanel").AddComponent<DragEvent>();
        // 2.8 below the camera, one unit under the bar.
        bar.dragBarAnim = Make("dragBarAnim", "Untagged", 0, -2.8f, typeof(DragBarAnimation), typeof(SpriteRenderer)).GetComponent<DragBarAnimation>();
    }

    static void BuildOver()
    {
        GameObject ui = Make("UI", "Untagged", 0, 0, typeof(UIGameOverManager), typeof(ShareRateCS), typeof(DoubleClickToQuit));
        UIGameOverManager over = ui.GetComponent<UIGameOverManager>();
        over.audioSource = Sound(ui, "click");
        over.txt_currentScore = new GameObject("txt_currentScore").AddComponent<Text>();
        over.txt_bestScore = new GameObject("txt_bestScore").AddComponent<Text>();
    }

    // A brick-group prefab: two bricks with a gap at gapX, and a heart in the gap.
    static GameObject BrickGroup(string name, float gapX)
    {
        GameObject group = Make(name, "Untagged", 0, 0, typeof(StructModel));
        // 2.2 on either side of the gap: with gapX -1, the bricks are at -3.2 and 1.2.
        Make("brick", "brick", gapX - 2.2f, 0, typeof(Collider2D)).transform.parent = group.transform;
        Make("brick", "brick", gapX + 2.2f, 0, typeof(Collider2D)).transform.parent = group.transform;
        Make("heart", "heart", gapX, 1, typeof(HeartAnimation), typeof(SpriteRenderer), typeof(PolygonCollider2D)).transform.parent = group.transform;
        return Host.Prefab(group);
    }

    /// <summary>
    /// The GameObject constructor puts the object in the scene; use Host.Prefab to take it out.
    /// </summary>
    static GameObject Make(string name, string tag, float x, float y, params Type[] components)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        foreach (Type type in components) g.AddComponent(type);
        return g;
    }

    static AudioSource Sound(GameObject g, string clip)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    /// <summary>
    /// Only objects in the scene, in creation order; prefabs and destroyed components are never
    /// returned.
    /// </summary>
    public static T[] All<T>() => Host.Objects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();

    /// <summary>
    /// Null when no object in the scene has a T.
    /// </summary>
    public static T Find<T>() => All<T>().FirstOrDefault();

    // Frames of 0.02 s, until the game quits.
    public static void Step(int frames)
    {
        // Once the game has quit, no further frames run.
        for (int i = 0; i < frames && Host.Running; i++) Host.Step();
    }

    // Frames until the scene is loaded, 20 s at most.
    public static void Until(string scene)
    {
        // 1000 frames of 0.02 s; if the scene never loads, it simply returns.
        for (int i = 0; i < 1000 && Host.Scene != scene; i++) Host.Step();
    }

    // A touch on the panel at fromX, dragged to toX, as the EventSystem hands it on.
    public static void Drag(float fromX, float toX)
    {
        DragEvent panel = Find<DragEvent>();
        // Only x is used; no pointer-up or end-drag is sent, so the touch is never released.
        panel.OnPointerDown(new PointerEventData { position = new Vector2(fromX, 0) });
        panel.OnDrag(new PointerEventData { position = new Vector2(toX, 0) });
    }

    // Two objects meeting, as the physics reports it: to both, while both have a collider.
    public static void Meet(GameObject a, GameObject b)
    {
        Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
        // A destroyed collider counts as missing, so an object that has lost its collider is never
        // met again.
        if (!colliderA || !colliderB) return;
        a.SendMessage("OnTriggerEnter2D", colliderB);
        b.SendMessage("OnTriggerEnter2D", colliderA);
    }

    // The device giving focus to the game, or taking it away.
    public static void Focus(bool focus)
    {
        // A snapshot, because a handler that creates an object would otherwise change the list
        // mid-loop.
        foreach (GameObject g in Host.Objects.ToArray()) g.SendMessage("OnApplicationFocus", focus);
    }
}
