// The player's builders of "RushScene", Rush, and "RushTest", the same with a point recorder.
using System;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using FluffyUnderware.Curvy.Generator;
using UnityEngine;

public static partial class Scenes
{
    private static void RushScene()
    {
        RushObjects(false).SetActive(true);
    }

    /// <summary>RushScene as a level designer sets it up to record barrier and diamond points along the road.</summary>
    private static void RushTest()
    {
        // The control comes back inactive, so TestData's fields and rules are all set before it
        // wakes with the game's control.
        GameObject game = RushObjects(true);
        TestData rec = game.AddComponent<TestData>();
        rec.m_CanCreate = true;
        rec.isCreateBarrier = true;
        rec.isRestartCreate = true;
        rec.PointBarrierFileName = "PointBarrier";
        rec.PointDiamondFileName = "PointDiamond";
        // Rule(1f, 0.29f, true, Barrier, 0, 1) gives endTime 1, intervalTime 0.29, isCreate true
        // and two Barrier entries, dir 0 and then dir 1.
        rec.m_CreateBarrier.m_createRuleList.Add(Rule(1f, 0.29f, true, BarrierType.BT.Barrier, 0, 1));
        rec.m_CreateBarrier.m_createRuleList.Add(Rule(2f, 0.29f, false, BarrierType.BT.Barrier, 0));
        rec.m_CreateDiamond.m_createRuleList.Add(Rule(2.1f, 0.49f, true, BarrierType.BT.Diamond, 1));
        game.SetActive(true);
    }

    /// <summary>
    /// Adds one BarrierType per dir, in the order given; with no dirs, m_DirList stays empty.
    /// </summary>
    private static CreateRule Rule(float endTime, float interval, bool create, BarrierType.BT type, params int[] dirs)
    {
        CreateRule rule = new CreateRule() { endTime = endTime, intervalTime = interval, isCreate = create };
        foreach (int dir in dirs)
        {
            rule.m_DirList.Add(new BarrierType() { bT = type, dir = dir });
        }
        return rule;
    }

    /// <summary>
    /// The road (a straight spline 3000 long, score points every 20, 80 barriers, 30 diamonds), the player, the
    /// camera rig and the music, active; returns the game's control, inactive, for the caller to finish and wake.
    /// </summary>
    private static GameObject RushObjects(bool isTest)
    {
        GameObject road = Make("Road", null, typeof(CurvySpline));
        road.tag = "Road";
        // Makes 61 points 50 apart, from z 0 to 3000; their 60 gaps give the road its length.
        for (int i = 0; i <= 60; i++)
        {
            Make("Point", road.transform, typeof(CurvySplineSegment)).transform.localPosition = new Vector3(0, 0, 50 * i);
        }
        Transform mesh = Make("Create Mesh", Make("Generator", road.transform, typeof(CurvyGenerator)).transform).transform;
        Paint(Make("Mesh", mesh, typeof(Renderer)));
        for (int i = 0; i < 150; i++)
        {
            // z runs 20, 40, … up to 20 + 20 × 149 = 3000, so the last score point sits at the
            // road's end.
            Trigger("ScorePoint", road.transform, 0, 20 + 20 * i, typeof(AddRushScore));
        }
        Transform barriers = Make("BarrierControl", road.transform, typeof(BarrierControl)).transform;
        for (int i = 0; i < 80; i++)
        {
            // z runs from 30 to 1610. Indices divisible by 3 (0, 3, 6, …) go to x 0.55, so two
            // barriers in three sit at -0.55.
            GameObject barrier = Trigger("Barrier", barriers, i % 3 == 0 ? 0.55f : -0.55f, 30 + 20 * i, typeof(BarrierSkinChange));
            barrier.tag = "Barrier";
            Paint(Make("cone", barrier.transform, typeof(Renderer)));
        }
        Transform diamonds = Make("DiamondControl", road.transform, typeof(DiamondControl)).transform;
        for (int i = 0; i < 30; i++)
        {
            Transform diamond = Make("Diamond", diamonds).transform;
            // Even i goes to x 0.55 and odd i to -0.55, with z from 45 to 1495; the trigger and
            // the diamond tag are on the Gem two levels down, not on Diamond.
            diamond.localPosition = new Vector3(i % 2 == 0 ? 0.55f : -0.55f, 0, 45 + 50 * i);
            Trigger("Gem", Make("Body", diamond).transform, 0, 0).tag = "diamond";
        }
        road.SetActive(true);

        GameObject player = Make("Player", null, typeof(SplineController));
        player.tag = "Player";
        // Only the root carries the Player tag; AddRushScore tests other.transform.root, so a hit
        // on this child collider still counts.
        GameObject control = Make("Control", player.transform, typeof(PlayerDetection), typeof(BoxCollider));
        Make("RealyControl", control.transform, typeof(Renderer));
        Make("followPoint", player.transform);
        player.SetActive(true);

        GameObject rig = Make("CameraRig", null);
        rig.tag = "MainCamera";
        Make("Main Camera", rig.transform, typeof(Camera), typeof(Glow11.Glow11), typeof(CameraShakeEffect));
        rig.SetActive(true);

        GameObject music = Make("Music", null, typeof(AudioSource), typeof(Music));
        Music m = music.GetComponent<Music>();
        // Resources.Load gives null rather than an error when a path holds no AudioClip.
        m.musicClip.Add(Resources.Load<AudioClip>("Music/rush"));
        m.export = Resources.Load<AudioClip>("Music/die");
        m.zs = Resources.Load<AudioClip>("Music/eat");
        Make("Export", music.transform, typeof(AudioSource));
        music.SetActive(true);

        GameObject game = Make("RushGameControl", null, typeof(RushDataControl), typeof(RushGameControl));
        // Set while the control is still inactive; the caller adds more to it or activates it.
        game.GetComponent<RushGameControl>().isTest = isTest;
        return game;
    }

    private static GameObject Trigger(string name, Transform parent, float x, float z, params Type[] components)
    {
        GameObject go = Make(name, parent, components);
        // The trigger collider is added after the listed components, and the position is local to
        // parent.
        go.AddComponent<BoxCollider>().isTrigger = true;
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    private static void Paint(GameObject go)
    {
        // Needs a Renderer on go; otherwise GetComponent gives null and the assignment throws. The
        // material is named after the object.
        go.GetComponent<Renderer>().material = new Material(go.name);
    }
}
