// Plays the host's part for level 8: builds the scene in code as Unity would load it, presses the
// speed button as a player would, runs the frame loop and prints what happens.
using System;
using UnityEngine;
using UnityEngine.UI;
using SWS;

// AddComponent on an active object runs Awake at once, so GameManager.Instance is set here. With
// Tasks at 2, the second TaskComplete call is the one that shows LevelComplete.
GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
gm.CurrentLevel = 8;
gm.Tasks = 2;
// LevelComplete starts inactive, and the frame loop below ends as soon as it turns active.
gm.LevelComplete = Off("LevelComplete");

GameObject train = Off("train");
Handling_Parts parts = new GameObject("Handling_Parts").AddComponent<Handling_Parts>();
// Gives every public GameObject field of Handling_Parts its own inactive object named after the
// field, so none is left null. The train field is then replaced by the real train.
foreach (var field in typeof(Handling_Parts).GetFields())
    if (field.FieldType == typeof(GameObject)) field.SetValue(parts, Off(field.Name));
parts.train = train;
parts.cam_RCC.SetActive(true);

GameObject park = Zone("park", 20), end = Zone("end", 50);
train.AddComponent<Rigidbody>();
train.AddComponent<Collider>();
splineMove move = train.AddComponent<splineMove>();
// A single waypoint at z 60, beyond the end zone at 50, so splineMove carries the train from the
// origin past both zones at speed units per second.
move.waypoints = new[] { new GameObject("waypoint").transform };
move.waypoints[0].position = new Vector3(0, 0, 60);
Train_Handling handling = train.AddComponent<Train_Handling>();
handling.cam = Off("station camera");
handling.cam_2 = Off("end camera");
handling.female = Off("female"); handling.worker = Off("worker");
handling.female_2 = Off("female_2"); handling.man_2 = Off("man_2");
handling.slide = new GameObject("slider").AddComponent<Slider>();
handling.Speed_btn = parts.speed_btn;
Button speed = parts.speed_btn.AddComponent<Button>();

// One frame runs first, so every script's Start has happened before Speeder is called.
Engine.Frame(1f / 60);
for (int i = 0; i < 10; i++) handling.Speeder();
Console.WriteLine("speed button pressed 10 times");
bool station = false, ending = false, pressedAgain = false;
int done = 0;
// At most 2400 frames, which is 40 simulated seconds at 60 frames per second.
for (int frame = 1; frame <= 60 * 40 && !gm.LevelComplete.activeSelf; frame++)
{
    Engine.Frame(1f / 60);
    if (frame % 60 == 0) Console.WriteLine($"{Time.time,5:F1} s  train at {train.transform.position}  speed {move.speed:F1}");
    // Each flag flips only when its camera's state differs from it, so every start and end prints
    // once.
    if (handling.cam.activeSelf != station) Console.WriteLine((station = !station) ? "station scene starts" : "station scene ends");
    if (handling.cam_2.activeSelf != ending) Console.WriteLine((ending = !ending) ? "end scene starts" : "end scene ends");
    if (gm.Completed != done) Console.WriteLine($"tasks done: {done = gm.Completed} of {gm.Tasks}");
    if (done == 1 && speed.interactable && !pressedAgain)
    {
        for (int i = 0; i < 10; i++) handling.Speeder();
        pressedAgain = true;
        Console.WriteLine("speed button pressed 10 times again");
    }
}
Console.WriteLine(gm.LevelComplete.activeSelf ? "level 8 complete" : "level 8 not complete");

// The object is inactive from the start, so components added to it later get no Awake until
// SetActive(true) awakens them.
static GameObject Off(string name)
{
    GameObject go = new GameObject(name);
    go.SetActive(false);
    return go;
}

static GameObject Zone(string tag, float z)
{
    GameObject go = new GameObject(tag);
    go.tag = tag;
    go.transform.position = new Vector3(0, 0, z);
    go.AddComponent<Collider>();
    go.AddComponent<MeshRenderer>();
    go.AddComponent<bl_MiniMapItem>();
    return go;
}
