/*
 * Carries bodies along splineMove paths made by Scene.Mover and checks how Force_Train, worker,
 * Paint_Station and Train_Handling respond to their controls and to tagged zones they reach. Each
 * zone event is followed by paired waits just before and after the time an effect should appear,
 * so delays are pinned to about 0.1 to 0.2 s.
 */
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplineTests
{
    [Fact]
    public void PushedTrainMovesOnForceStopsAtTheEndAndParks()
    {
        GameManager gm = Scene.Manager(1, 1);
        // The mover runs at speed 10 toward z 30 but starts disabled, so it stays at z 0 until
        // force is called.
        splineMove move = Scene.Mover(10, 30);
        move.enabled = false;
        Force_Train train = move.gameObject.AddComponent<Force_Train>();
        Scene.OffFields(train);
        train.btn_1.SetActive(true);
        Scene.Zone("end", 0, 0, 12);
        Engine.Run(0.5f);
        Assert.Equal(0, Scene.Z(train));
        train.force();
        Engine.Run(0.5f);
        // Half a second at speed 10 gives z 5, and after stop the position must not change.
        Assert.Equal(5, Scene.Z(train), 1);
        train.stop();
        Engine.Run(0.5f);
        Assert.Equal(5, Scene.Z(train), 1);
        train.force();
        // At the end zone, z 12, btn_1 hides and the splineMove is removed, so the position stays
        // fixed for the next 27 s.
        Scene.Until(() => !train.btn_1.activeSelf);
        float z = Scene.Z(train);
        Assert.Null(train.GetComponent<splineMove>());
        // Counting from the stop, worker appears between 0.9 and 1.1 s. btn_2 and parked appear
        // between 26.9 and 27.1 s.
        Engine.Run(0.9f);
        Assert.False(train.worker.activeSelf);
        Engine.Run(0.2f);
        Assert.True(train.worker.activeSelf);
        Engine.Run(25.8f);
        Assert.False(train.btn_2.activeSelf);
        Engine.Run(0.2f);
        Assert.True(train.btn_2.activeSelf && train.parked.activeSelf);
        Assert.Equal(z, Scene.Z(train));

        // The object that carries on, pushed into the park.
        splineMove next = Scene.Mover(10, 30, 10);
        next.enabled = false;
        Force_Train parked = next.gameObject.AddComponent<Force_Train>();
        Scene.OffFields(parked);
        // Sharing btn_2 with the first train lets the hiding of that button be observed.
        parked.btn_2 = train.btn_2;
        Scene.Zone("park", 10, 0, 5);
        parked.force();
        // Counting from the park zone at z 5, LevelComplete shows between 0.4 and 0.6 s and
        // worker_2 by 1.6 s. Text is gone by 5.1 s.
        Scene.Until(() => parked.Text.activeSelf);
        Assert.False(parked.btn_2.activeSelf);
        Engine.Run(0.4f);
        Assert.False(gm.LevelComplete.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gm.LevelComplete.activeSelf);
        Assert.False(parked.worker_2.activeSelf);
        Engine.Run(1f);
        Assert.True(parked.worker_2.activeSelf && parked.Text.activeSelf);
        Engine.Run(3.5f);
        Assert.False(parked.Text.activeSelf);
    }

    [Fact]
    public void WorkerStopsAtWorkAndCountsATaskLater()
    {
        GameManager gm = Scene.Manager(1, 1);
        // The worker moves at speed 2 toward z 10 until the work zone at z 3 makes its body
        // kinematic. After that it holds position, and the single task is counted between 4.9 and
        // 5.1 s later.
        splineMove move = Scene.Mover(2, 10);
        Animator anim = move.gameObject.AddComponent<Animator>();
        move.gameObject.AddComponent<worker>();
        Scene.Zone("work", 0, 0, 3);
        Scene.Until(() => move.GetComponent<Rigidbody>().isKinematic);
        float z = Scene.Z(move);
        Assert.Equal("move", anim.state);
        Engine.Run(4.9f);
        Assert.Equal(z, Scene.Z(move));
        Assert.False(gm.LevelComplete.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gm.LevelComplete.activeSelf);
    }

    [Fact]
    public void PaintStationMovesWithItsAnimatorAndParks()
    {
        GameManager gm = Scene.Manager(2, 1);
        splineMove move = Scene.Mover(10, 30);
        move.enabled = false;
        Animator anim = move.gameObject.AddComponent<Animator>();
        Paint_Station station = move.gameObject.AddComponent<Paint_Station>();
        station.btn = new GameObject("btn").AddComponent<Button>();
        // The p2 piece at z 5 starts hidden, and the park zone lies at z 15.
        MeshRenderer piece = Scene.Zone("p2", 0, 0, 5).GetComponent<MeshRenderer>();
        piece.enabled = false;
        Scene.Zone("park", 0, 0, 15);
        station.force();
        // After 0.2 s at speed 10 the station is past z 1. Stopping it must freeze the position
        // and disable the animator, and force must re-enable the animator at once.
        Engine.Run(0.2f);
        station.stop();
        float z = Scene.Z(move);
        Engine.Run(0.2f);
        Assert.True(z > 1 && z == Scene.Z(move) && !anim.enabled);
        station.force();
        Assert.True(anim.enabled);
        // Passing p2 shows the piece. Reaching the park completes the level with speed 0, the
        // button disabled and the animator off.
        Scene.Until(() => piece.enabled);
        Scene.Until(() => gm.LevelComplete.activeSelf);
        Assert.True(move.speed == 0 && !station.btn.interactable && !anim.enabled);
    }

    [Fact]
    public void DrivenTrainSpeedsUpAndPlaysTheStationAndEndScenes()
    {
        GameManager gm = Scene.Manager(8, 2);
        splineMove move = Scene.Mover(0, 40);
        Train_Handling train = move.gameObject.AddComponent<Train_Handling>();
        Scene.OffFields(train);
        train.slide = new GameObject("slider").AddComponent<Slider>();
        Button button = train.Speed_btn.AddComponent<Button>();
        bl_MiniMapItem park = Scene.Zone("park", 0, 0, 10).GetComponent<bl_MiniMapItem>(), end = Scene.Zone("end", 0, 0, 20).GetComponent<bl_MiniMapItem>();
        // Each Speeder press adds 0.5, so ten presses give speed 5.
        for (int i = 1; i <= 10; i++)
        {
            train.Speeder();
            Assert.Equal(0.5f * i, move.speed);
        }
        Scene.Until(() => park.hidden);
        Assert.False(park.GetComponent<MeshRenderer>().enabled || button.interactable);
        // Counting from the park, female and worker appear between 0.95 and 1.05 s and cam between
        // 1.05 and 1.15 s. All three are off by 6.65 s with no task counted yet.
        Engine.Run(0.95f);
        Assert.False(train.female.activeSelf);
        Engine.Run(0.1f);
        Assert.True(train.female.activeSelf && train.worker.activeSelf && !train.cam.activeSelf);
        Engine.Run(0.1f);
        Assert.True(train.cam.activeSelf);
        Engine.Run(5.4f);
        Assert.False(gm.Completed > 0 || button.interactable);
        Engine.Run(0.1f);
        Assert.False(train.female.activeSelf || train.worker.activeSelf || train.cam.activeSelf);
        // Reduce completes the first task, stops the train and re-enables the speed button.
        train.Reduce();
        Assert.True(gm.Completed == 1 && button.interactable && move.speed == 0);
        // One press at 0.5 carries the train to the end zone at z 20. The second scene appears
        // between 0.95 and 1.05 s and ends between 5.95 and 6.15 s, when the second task brings up
        // LevelComplete.
        train.Speeder();
        Scene.Until(() => end.hidden);
        Assert.True(move.speed == 0 && !button.interactable);
        Engine.Run(0.95f);
        Assert.False(train.cam_2.activeSelf);
        Engine.Run(0.1f);
        Assert.True(train.female_2.activeSelf && train.man_2.activeSelf && train.cam_2.activeSelf);
        Engine.Run(4.9f);
        Assert.False(gm.LevelComplete.activeSelf || !train.cam_2.activeSelf);
        Engine.Run(0.2f);
        Assert.False(train.female_2.activeSelf || train.man_2.activeSelf || train.cam_2.activeSelf);
        Assert.True(gm.LevelComplete.activeSelf);
    }

    [Fact]
    public void TrainSliderStopsAtBothEnds()
    {
        Scene.Manager(8, 1);
        splineMove move = Scene.Mover(0, 40);
        Train_Handling train = move.gameObject.AddComponent<Train_Handling>();
        train.slide = new GameObject("slider").AddComponent<Slider>();
        // Three presses up and three down return both slider and speed to 0. Twelve presses leave
        // the slider at exactly 1, its top.
        for (int i = 0; i < 3; i++) train.Speeder();
        for (int i = 0; i < 3; i++) train.Reduce();
        Assert.Equal(0, train.slide.value, 3);
        Assert.Equal(0, move.speed);
        for (int i = 0; i < 12; i++) train.Speeder();
        Assert.Equal(1, train.slide.value);
    }
}
