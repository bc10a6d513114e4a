/*
 * Drives scene scripts through timed frames of Engine and checks what appears or changes at each
 * step: the helicopter pickup with its fade, the level one intro and tutorial, the follow camera,
 * and the leaderboard. Each test first calls Scene.Manager, which clears Engine, so objects from
 * an earlier test do not carry over. Waits are paired just before and just after an expected
 * moment, so each event is pinned to a narrow window.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void HelicopterLiftsTheStationBehindAFade()
    {
        GameManager gm = Scene.Manager(3, 2);
        CanvasGroup cover = new GameObject("cover").AddComponent<CanvasGroup>();
        cover.alpha = 0;
        cover.gameObject.AddComponent<Fader>().cover = cover;
        Heli_Col heli = new GameObject("heli").AddComponent<Heli_Col>();
        heli.gameObject.AddComponent<Collider>();
        Scene.OffFields(heli);
        heli.Heli = heli.gameObject;
        // Station, arrow and Dust start visible, and OffFields leaves every other field object
        // inactive.
        foreach (GameObject go in new[] { heli.Station, heli.arrow, heli.Dust }) go.SetActive(true);
        heli.Station_Org = new GameObject("org");
        // Two children go under each of Station, Station_Org and station_test, and only
        // Station_Org's second child is moved to x 10. The final x > 3 check on station_test's
        // second child depends on that offset.
        foreach (GameObject parent in new[] { heli.Station, heli.Station_Org, heli.station_test })
            for (int i = 0; i < 2; i++) new GameObject("piece").transform.parent = parent.transform;
        heli.Station_Org.transform.GetChild(1).position = new Vector3(10, 0, 0);
        // The hook sits at z 10 and the park at z 20. The hook gets a cable parent so its release
        // can be seen, and a child minimap item whose hidden flag is checked when it is picked up.
        GameObject hook = Scene.Zone("hook", 0, 0, 10), park = Scene.Zone("park", 0, 0, 20);
        hook.transform.parent = new GameObject("cable").transform;
        new GameObject("hook item").AddComponent<bl_MiniMapItem>().transform.parent = hook.transform;
        // Dust must still be on at 7.9 s and off by 8.1 s, which brackets the 8 second mark.
        Engine.Run(7.9f);
        Assert.True(heli.Dust.activeSelf);
        Engine.Run(0.2f);
        Assert.False(heli.Dust.activeSelf);
        // The first touch counts one task, untags the hook and hides the arrow.
        Scene.Touch(heli, hook);
        Assert.True(hook.CompareTag("Untagged") && !heli.arrow.activeSelf && gm.Completed == 1);
        Assert.True(hook.transform.GetChild(0).GetComponent<bl_MiniMapItem>().hidden);
        // About one second after pickup the cover is fully opaque while Station still shows. A
        // second later station_test has replaced Station and the cover is fading back out.
        Engine.Run(1.05f);
        Assert.True(cover.alpha == 1 && heli.Station.activeSelf);
        Engine.Run(1);
        Assert.True(heli.station_test.activeSelf && !heli.Station.activeSelf && cover.alpha < 1);
        heli.transform.position = new Vector3(0, 0, 0);
        Engine.Run(1);
        // Touching the now untagged hook again must not add a second task, and by then the fade
        // has ended at alpha 0.
        Scene.Touch(heli, hook);
        Assert.True(cover.alpha == 0 && gm.Completed == 1);
        // Reaching the park releases the hook from its cable and hides the park's renderer and
        // minimap item.
        Scene.Touch(heli, park);
        Assert.True(hook.transform.parent == null && !park.GetComponent<MeshRenderer>().enabled && park.GetComponent<bl_MiniMapItem>().hidden);
        // With two tasks set, the heli stays active and only one task is counted at 4.9 s. By 5.1
        // s the heli is gone and LevelComplete shows.
        Engine.Run(4.9f);
        Assert.True(heli.Heli.activeSelf && gm.Completed == 1 && heli.station_test.transform.GetChild(1).position.x > 3);
        Engine.Run(0.2f);
        Assert.True(!heli.Heli.activeSelf && gm.LevelComplete.activeSelf);
    }

    /// <summary>
    /// Each "|" segment lists the active objects after one run step. Level 1 plays cam, p, p_2 and
    /// the talk objects and then shows hints, while level 2 keeps only can and Map active
    /// throughout.
    /// </summary>
    [Theory]
    [InlineData(1, "cam p p_2 can|cam p p_2 talk can|cam p p_2 can|cam p p_2 talk_2 can|cam p p_2 can|p p_2 can Map Control_rcc hint|p p_2 can Map Control_rcc hint|p p_2 can Map Control_rcc")]
    [InlineData(2, "can Map|can Map|can Map|can Map|can Map|can Map|can Map|can Map")]
    public void LevelOneIntroPlaysItsSceneThenTheTutorial(int level, string expected)
    {
        Scene.Manager(level, 1);
        Lvl_one intro = new GameObject("intro").AddComponent<Lvl_one>();
        GameObject[] all = Scene.OffFields(intro);
        intro.can.SetActive(true);
        intro.Map.SetActive(true);
        GameTutorial tutorial = intro.can.AddComponent<GameTutorial>();
        tutorial.enabled = false;
        tutorial.hints = new[] { Scene.Off("hint"), Scene.Off("hint") };
        string seen = "";
        // The cumulative times are 0.4, 0.9, 4.9, 6.1, 9.9, 10.5, 14.5 and 18.5 s, so talk shows
        // at 0.9 s and talk_2 at 6.1 s. The Map, Control_rcc and hint objects appear by 10.5 s,
        // and both hints are gone again by 18.5 s.
        foreach (float t in new[] { 0.4f, 0.5f, 4f, 1.2f, 3.8f, 0.6f, 4f, 4f })
        {
            Engine.Run(t);
            seen += "|" + string.Join(" ", all.Concat(tutorial.hints).Where(g => g.activeSelf).Select(g => g.name));
        }
        Assert.Equal(expected, seen.Substring(1));
        // The tutorial is added disabled and must end enabled only for level 1.
        Assert.Equal(level == 1, tutorial.enabled);
    }

    [Fact]
    public void FollowCameraStaysBehindTheTargetAndSwitchesViews()
    {
        Scene.Manager(4, 1);
        GameObject target = new GameObject("target");
        // A yaw of 90 makes the target face +x, so the camera's rest spot behind it lies toward
        // -x.
        target.transform.eulerAngles = new Vector3(0, 90, 0);
        Rigidbody body = target.AddComponent<Rigidbody>();
        body.isKinematic = true;
        Camera cam = new GameObject("camera").AddComponent<Camera>();
        FollowCamera follow = cam.gameObject.AddComponent<FollowCamera>();
        follow.Target = target;
        follow.lineOfSightMask = 1 << 8;
        follow.cameraSwitchView = new[] { Scene.Off("view 1").transform, Scene.Off("view 2").transform };
        follow.cameraSwitchView[1].position = new Vector3(200, 0, 0);
        Engine.Run(3);
        // The camera rests 5 units from a point 1 unit above the target, pitched down 20° (π/9): x
        // = -5·cos20° ≈ -4.70 and y = 1 + 5·sin20° ≈ 2.71.
        Vector3 behind = new Vector3(-5 * (float)Math.Cos(Math.PI / 9), 1 + 5 * (float)Math.Sin(Math.PI / 9), 0);
        Assert.True((cam.transform.position - behind).magnitude < 0.01f && cam.fieldOfView == 60);
        Assert.Equal(20, cam.transform.eulerAngles.x, 1);
        // The field of view follows speed: it is 60 at rest, 75 at 150, and 90 at 300, staying at
        // 90 at 1000.
        foreach ((float speed, float view) in new[] { (150f, 75f), (300f, 90f), (1000f, 90f) })
        {
            body.velocity = new Vector3(speed, 0, 0);
            Engine.Frame(1f / 60);
            Assert.Equal(view, cam.fieldOfView);
        }
        target.transform.eulerAngles = new Vector3(0, 180, 0);
        Engine.Run(3);
        Assert.Equal(180, cam.transform.eulerAngles.y, 0);
        // The first switch puts the camera on view 1 at x 0 and the second on view 2 at x 200. The
        // following call comes before the target change.
        foreach (float x in new[] { 0f, 200f })
        {
            follow.CameraSwitch();
            Engine.Frame(1f / 60);
            Assert.Equal(x, cam.transform.position.x);
        }
        follow.CameraSwitch();
        GameObject other = new GameObject("other");
        other.AddComponent<Rigidbody>();
        other.transform.position = new Vector3(50, 0, 0);
        follow.ChangeTarget(other);
        Engine.Run(3);
        Assert.Equal(50, cam.transform.position.x, 1);
        // The wall lies 2.5 units along the sight line from (50, 1, 0): 1 + 2.5·sin20° ≈ 1.855 and
        // -2.5·cos20° ≈ -2.35. On layer 9, outside lineOfSightMask, the camera keeps its 5 unit
        // distance. On layer 8 it is pulled in to about 1.97, short of the wall.
        GameObject wall = Scene.Zone("wall", 50, 1.855f, -2.35f);
        foreach ((int layer, float distance) in new[] { (9, 5f), (8, 1.97f) })
        {
            wall.layer = layer;
            Engine.Frame(1f / 60);
            Assert.Equal(distance, (cam.transform.position - new Vector3(50, 1, 0)).magnitude, 1);
        }
    }

    [Fact]
    public void LeaderBoardSignsInReportsScoresAndLoadsScenes()
    {
        // Console output is captured so the messages can be compared, and the finally block
        // restores it even when an assertion fails.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Scene.Manager(1, 1);
            // While unreachable, sign-in has not happened after 2.1 s.
            Application.internetReachability = NetworkReachability.NotReachable;
            LeaderBoardScript offline = new GameObject("offline").AddComponent<LeaderBoardScript>();
            Engine.Run(2.1f);
            Assert.False(Social.localUser.authenticated);
            offline.LogIn();
            offline.OnAddScoreToLeaderBorad();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Scene.Manager(1, 1);
            LeaderBoardScript board = new GameObject("board").AddComponent<LeaderBoardScript>();
            board.leaderboard = "best";
            // With a network present, creating the board makes PlayGamesPlatform the active social
            // platform, and sign-in completes between 1.9 and 2.1 s.
            Assert.IsType<PlayGamesPlatform>(Social.Active);
            Engine.Run(1.9f);
            Assert.False(Social.localUser.authenticated);
            Engine.Run(0.2f);
            Assert.True(Social.localUser.authenticated);
            // Showing scores before a report gives "no scores" and afterwards gives 100. The
            // expected log ends there, so adding a score after logout writes nothing.
            board.OnShowLeaderBoard();
            board.OnAddScoreToLeaderBorad();
            board.OnShowLeaderBoard();
            board.OnLogOut();
            board.OnAddScoreToLeaderBorad();
            // Newlines become "|", so the trailing "|" comes from the last message's line ending.
            Assert.Equal("Login Sucess|Login Sucess|Leaderboard best: no scores|Update Score Success|Leaderboard best: 100|", log.ToString().Replace(Environment.NewLine, "|"));
            board.OnNextScene();
            // Unity's overloaded boolean test is false for a destroyed object, so this checks that
            // OnNextScene loaded level 1 and destroyed the board.
            Assert.True(Application.loadedLevel == 1 && !board.gameObject);
            new GameObject("next").AddComponent<LeaderBoardScript>().OnNotificationScene();
            Assert.Equal(3, Application.loadedLevel);
        }
        finally
        {
            Console.SetOut(console);
        }
    }
}
