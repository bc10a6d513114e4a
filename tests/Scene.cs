using System;
using System.Linq;
using SWS;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scene objects in code, as a loaded scene would hold them.</summary>
static class Scene
{
    public static GameManager Manager(int level, int tasks)
    {
        Engine.Clear();
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.CurrentLevel = level;
        gm.Tasks = tasks;
        gm.LevelComplete = Off("LevelComplete");
        return gm;
    }

    public static GameObject Off(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    // Sets every public GameObject field of the script to its own inactive object, named after the field.
    public static GameObject[] OffFields(object script)
    {
        var fields = script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
        foreach (var f in fields) f.SetValue(script, Off(f.Name));
        return fields.Select(f => (GameObject)f.GetValue(script)).ToArray();
    }

    public static GameObject Zone(string tag, float x, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(tag);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, z);
        go.AddComponent<Collider>();
        go.AddComponent<MeshRenderer>();
        go.AddComponent<bl_MiniMapItem>();
        return go;
    }

    // A body with a collider that a splineMove carries from the origin toward (x, 0, z).
    public static splineMove Mover(float speed, float z, float x = 0)
    {
        GameObject go = new GameObject("mover");
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<Rigidbody>();
        go.AddComponent<Collider>();
        splineMove move = go.AddComponent<splineMove>();
        move.speed = speed;
        move.waypoints = new[] { new GameObject("waypoint").transform };
        move.waypoints[0].position = new Vector3(x, 0, z);
        return move;
    }

    // Plays frames until the condition holds, at most 100 s of them.
    public static void Until(Func<bool> done)
    {
        for (int i = 0; i < 6000 && !done(); i++) Engine.Frame(1f / 60);
        Assert.True(done());
    }

    public static float Z(Component c) { return c.transform.position.z; }

    // Moves the object onto the zone and plays the frame in which they touch.
    public static void Touch(Component mover, GameObject zone)
    {
        mover.transform.position = zone.transform.position;
        Engine.Frame(1f / 60);
    }

    // An angle read back in 0..360, as -180..180.
    public static float Signed(float degrees) { return degrees > 180 ? degrees - 360 : degrees; }
}
