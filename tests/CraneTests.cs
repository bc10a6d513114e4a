/*
 * Checks five level scripts on the engine loop in stubs. Each test builds a small scene in code
 * with the Scene helpers, drives time with Engine.Frame, Engine.Run or Scene.Until, and asserts on
 * transforms, slider values, active flags and the GameManager's Completed count. Timed tests
 * assert one state just before a moment and another just after it, which pins when a script acts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraneTests
{
    /// <summary>
    /// The stub's eulerAngles gives 0 to 360, so the pitch goes through Scene.Signed before it is
    /// compared with angles such as -18.
    /// </summary>
    static float Pitch(GameObject part) { return Scene.Signed(part.transform.localRotation.eulerAngles.x); }

    [Fact]
    public void CraneArmAndClawEaseTowardTheSlidersTargets()
    {
        Scene.Manager(7, 1);
        ControlsForClaw c = new GameObject("controls").AddComponent<ControlsForClaw>();
        c.craneArmA = new GameObject("arm slider").AddComponent<Slider>();
        c.craneClaw = new GameObject("claw slider").AddComponent<Slider>();
        c.CraneArmA = new GameObject("arm");
        c.CraneClawA = new GameObject("claw A");
        c.CraneClawB = new GameObject("claw B");
        // Reset is called directly, and the last asserts require it to set both sliders to 0.5.
        c.Reset();
        c.craneArmA.value = 1;
        // After one frame the arm has only begun to tilt, to between 0 and -1 degrees. A second
        // later it has moved more than 5 degrees further, so it must ease toward its target rather
        // than jump.
        Engine.Frame(1f / 60);
        float first = Pitch(c.CraneArmA);
        Engine.Run(1);
        Assert.True(first < 0 && first > -1 && Pitch(c.CraneArmA) < first - 5);
        Engine.Run(5);
        Assert.Equal(-18, Pitch(c.CraneArmA), 0);
        Assert.Equal(-20, Pitch(c.CraneClawA), 0);
        Assert.Equal(20, Pitch(c.CraneClawB), 0);
        // With the claw slider untouched, moving the arm slider from 1 to 0 takes the claws from
        // -20 and 20 to 30 and -30, so the claw angles follow the arm slider too.
        c.craneArmA.value = 0;
        Engine.Run(6);
        Assert.Equal(15, Pitch(c.CraneArmA), 0);
        Assert.Equal(30, Pitch(c.CraneClawA), 0);
        Assert.Equal(-30, Pitch(c.CraneClawB), 0);
        c.craneClaw.value = 0;
        Engine.Run(2);
        Assert.Equal(-20, Pitch(c.CraneClawA), 0);
        c.craneClaw.value = 1;
        Engine.Run(2);
        Assert.Equal(-30, Pitch(c.CraneClawB), 0);
        c.CraneClawA.transform.localRotation = Quaternion.identity;
        c.Reset();
        Engine.Run(1);
        Assert.True(c.craneArmA.value == 0.5f && c.craneClaw.value == 0.5f);
        Assert.Equal(15, Pitch(c.CraneArmA), 0);
        Assert.Equal(0, Pitch(c.CraneClawA), 0);
    }

    [Fact]
    public void ExcavatorStandsOnlyAtThePark()
    {
        Scene.Manager(10, 1);
        Excavator ex = new GameObject("excavator").AddComponent<Excavator>();
        Rigidbody body = ex.gameObject.AddComponent<Rigidbody>();
        ex.gameObject.AddComponent<Collider>();
        // Engine.Physics adds velocity times deltaTime, so after one second the body is near z 5.
        // It is past the end zone at 3 without stopping and with the arm slider still at 0.8.
        body.velocity = new Vector3(0, 0, 5);
        ex.arm = new GameObject("arm slider").AddComponent<Slider>();
        ex.arm.value = 0.8f;
        Scene.Zone("end", 0, 0, 3);
        Scene.Zone("park", 0, 0, 8);
        Engine.Run(1);
        Assert.True(Scene.Z(ex) > 3 && !body.isKinematic && ex.arm.value == 0.8f);
        // Once the body turns kinematic, a further second must leave z unchanged and below the
        // park's 8, and the arm slider must drop to 0.
        Scene.Until(() => body.isKinematic);
        float z = Scene.Z(ex);
        Engine.Run(1);
        Assert.True(z < 8 && Scene.Z(ex) == z && ex.arm.value == 0);
    }

    /// <summary>
    /// The child, itself a piece, keeps its world z of 60 or 90 when parented, far past the end
    /// zone at 12.
    /// </summary>
    static GameObject Piece(string tag, float z, GameObject child = null)
    {
        GameObject piece = Scene.Zone(tag, 0, 0, z);
        piece.AddComponent<Animator>().enabled = false;
        piece.GetComponent<MeshRenderer>().enabled = child != null;
        if (child != null) child.transform.parent = piece.transform;
        return piece;
    }

    [Fact]
    public void TrackPiecesShowAsTheTruckPassesAndTheEndCountsATask()
    {
        GameManager gm = Scene.Manager(4, 1);
        GameObject truck = new GameObject("truck");
        truck.AddComponent<Collider>();
        truck.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        truck.AddComponent<Track_Script>();
        GameObject lvl4 = Piece("lvl4", 3), lvl5 = Piece("lvl5", 6, Piece("child", 60)), lvl6 = Piece("lvl6", 9, Piece("child", 90));
        // lvl6's child starts inactive, so the assert below requires it to be switched on while
        // the truck passes.
        lvl6.transform.GetChild(0).gameObject.SetActive(false);
        GameObject end = Scene.Zone("end", 0, 0, 12);
        Scene.Until(() => gm.LevelComplete.activeSelf);
        // A piece with no child shows itself. A piece with a child keeps its own renderer off and
        // instead shows the child with the child's Animator on.
        Assert.True(lvl4.GetComponent<Animator>().enabled && lvl4.GetComponent<MeshRenderer>().enabled);
        foreach (GameObject piece in new[] { lvl5, lvl6 })
        {
            GameObject child = piece.transform.GetChild(0).gameObject;
            Assert.False(piece.GetComponent<MeshRenderer>().enabled);
            Assert.True(child.activeSelf && child.GetComponent<MeshRenderer>().enabled && child.GetComponent<Animator>().enabled);
        }
        Assert.True(truck.GetComponent<Rigidbody>().isKinematic && end.GetComponent<bl_MiniMapItem>().hidden);
    }

    [Fact]
    public void ClawCarriesEachBrokenTrackPieceAndSetsItOnItsTarget()
    {
        GameManager gm = Scene.Manager(5, 1);
        Track_broke claw = new GameObject("claw").AddComponent<Track_broke>();
        claw.gameObject.AddComponent<Collider>();
        claw.arm = new GameObject("arm slider").AddComponent<Slider>();
        claw.claw = new GameObject("claw slider").AddComponent<Slider>();
        claw.xca = new GameObject("xca");
        claw.xca.AddComponent<Rigidbody>().isKinematic = true;
        claw.track_1 = Scene.Zone("end", 0, 0, 20);
        claw.track_2 = Scene.Zone("p1", 0, 0, 40);
        claw.track_3 = Scene.Zone("p2", 0, 0, 60);
        claw.track_1_org = new GameObject("target 1");
        claw.track_1_org.transform.position = new Vector3(10, 0, 0);
        claw.track_1_org.transform.rotation = Quaternion.Euler(0, 90, 0);
        claw.track_1_org.transform.localScale = new Vector3(2, 2, 2);
        claw.track_2_org = new GameObject("target 2");
        claw.track_3_org = new GameObject("target 3");
        Scene.Touch(claw, claw.track_1);
        // The y of track_1 following the claw to 5 shows that track_1 now hangs from the claw.
        claw.transform.position = new Vector3(0, 5, 20);
        Assert.Equal(5, claw.track_1.transform.position.y);
        Assert.True(claw.arm.value == 1 && claw.track_1.GetComponent<bl_MiniMapItem>().hidden);
        // The piece is held for between 1.9 and 2.1 seconds after the touch, then released
        // untagged with the claw slider at 1.
        Engine.Run(1.9f);
        Assert.NotNull(claw.track_1.transform.parent);
        Engine.Run(0.2f);
        Assert.True(claw.track_1.transform.parent == null && claw.track_1.CompareTag("Untagged") && claw.claw.value == 1);
        // By 3.8 seconds after the touch it has eased onto target 1's pose: position (10, 0, 0),
        // scale near 2 and yaw 90.
        Engine.Run(1.7f);
        Transform t = claw.track_1.transform;
        Assert.True((t.position - new Vector3(10, 0, 0)).magnitude < 0.1f && t.localScale.x > 1.9f);
        Assert.Equal(90, t.rotation.eulerAngles.y, 0);
        Assert.True(claw.xca.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(0.2f);
        Assert.False(claw.xca.GetComponent<Rigidbody>().isKinematic);
        Scene.Touch(claw, claw.track_2);
        Engine.Run(2.1f);
        // The first piece is moved away and must stay there, so nothing still drives it. Meanwhile
        // track_2 must reach target 2 at the origin.
        t.position = new Vector3(0, 0, 0);
        Engine.Run(1);
        Assert.Equal(0, t.position.x);
        Assert.True(claw.track_2.transform.position.z < 0.5f);
        // Two placed pieces are not enough; the third brings the task count to 1 and completes the
        // level.
        Assert.False(gm.LevelComplete.activeSelf);
        Scene.Touch(claw, claw.track_3);
        Engine.Run(2.1f);
        Assert.True(gm.LevelComplete.activeSelf && gm.Completed == 1);
    }

    /// <summary>
    /// The children are placed before parenting, so they keep those world x values. The active flag
    /// is set last, after the children exist.
    /// </summary>
    static GameObject Parent(string name, bool active, params float[] xs)
    {
        GameObject parent = new GameObject(name);
        foreach (float x in xs)
        {
            GameObject child = new GameObject(name + x);
            child.transform.position = new Vector3(x, 0, 0);
            child.transform.parent = parent.transform;
        }
        parent.SetActive(active);
        return parent;
    }

    static GameObject Carried(string tag, float x)
    {
        GameObject piece = Scene.Zone(tag, x, 0, 50);
        Scene.Zone("item", x, 0, 500).transform.parent = piece.transform;
        return piece;
    }

    [Fact]
    public void CraneCarriesTheBridgeAndStairPiecesThatThenGlideIntoPlace()
    {
        GameManager gm = Scene.Manager(7, 5);
        Station_Lerp end = new GameObject("crane end").AddComponent<Station_Lerp>();
        end.gameObject.AddComponent<Collider>();
        Scene.OffFields(end);
        foreach (GameObject go in new[] { end.arrow_3, end.Arrow_4, end.can, end.Map, end.Controls }) go.SetActive(true);
        end.crane = new GameObject("crane");
        Rigidbody crane = end.crane.AddComponent<Rigidbody>();
        end.Bridge_Area = Parent("area", true, 100, 110);
        end.Bridge_original = Parent("bridge", true, 200, 210);
        end.Stair = Parent("stair", true, 300, 310);
        end.Stair_org = Parent("stair piece", false, 400, 410);
        GameObject bridge = Carried("bridge", 0), data = Carried("data", 20);
        GameObject lvl7 = Scene.Zone("lvl7", 10, 0, 50), lvl7_2 = Scene.Zone("lvl7_2", 30, 0, 50);
        // Picking up the bridge parents it to the crane end, clears its tag, hides arrow_3 and its
        // child's minimap item, and counts the first task.
        Scene.Touch(end, bridge);
        Assert.True(bridge.transform.parent == end.transform && bridge.CompareTag("Untagged") && !end.arrow_3.activeSelf);
        Assert.True(bridge.transform.GetChild(0).GetComponent<bl_MiniMapItem>().hidden && gm.Completed == 1);
        Scene.Touch(end, lvl7);
        Assert.True(bridge.transform.parent == null && crane.isKinematic && end.cam_3.activeSelf && gm.Completed == 2);
        Assert.True(lvl7.GetComponent<bl_MiniMapItem>().hidden);
        // After 13 seconds the bridge pieces, first at x 200 and 210, stand on the area's 100 and
        // 110, matched child by child.
        Engine.Run(13);
        Assert.Equal(100, end.Bridge_original.transform.GetChild(0).position.x, 0);
        Assert.Equal(110, end.Bridge_original.transform.GetChild(1).position.x, 0);
        Assert.True(end.Arrow_4.activeSelf && end.Stair_org.activeSelf && !crane.isKinematic && !end.cam_3.activeSelf && !end.cam_7.activeSelf);
        Scene.Touch(end, data);
        Assert.True(data.transform.parent == end.transform && !end.Arrow_4.activeSelf && gm.Completed == 3);
        Scene.Touch(end, lvl7_2);
        Assert.True(data.transform.parent == null && end.cam_7.activeSelf && gm.Completed == 4);
        // Between 5.4 and 5.6 seconds after the second drop, the can, Map and Controls are already
        // off, and the level completes with the fifth task.
        Engine.Run(5.4f);
        Assert.False(end.can.activeSelf || end.Map.activeSelf || end.Controls.activeSelf || gm.LevelComplete.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gm.LevelComplete.activeSelf && gm.Completed == 5);
        // The stair piece's first child, first at x 400, must now be below 301, near the stair's
        // first child at 300.
        Assert.True(end.Stair_org.transform.GetChild(0).position.x < 301);
    }
}
