using System.Linq;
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
}
