/*
 * Checks two GameManager behaviours on a fresh manager from Scene.Manager: which of
 * Handling_Parts' objects one frame switches for a given level, and that LevelComplete stays
 * hidden until the task count is reached.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Theory]
    [InlineData(8, "train speed_btn reduce_btn cam_RCC:off Train Map")]
    [InlineData(4, "truck Rail control_Rcc Map pad")]
    [InlineData(11, "")]
    public void LevelSetupSwitchesOnTheLevelsObjects(int level, string expected)
    {
        Scene.Manager(level, 1);
        Handling_Parts parts = new GameObject("parts").AddComponent<Handling_Parts>();
        GameObject[] all = Scene.OffFields(parts);
        parts.cam_RCC.SetActive(true);
        Engine.Frame(0.02f);
        // Every field object starts off except cam_RCC, so any name listed was switched on and
        // "cam_RCC:off" means the camera was switched off; level 11 expects no change.
        var changed = all.Where(g => g.activeSelf != (g.name == "cam_RCC")).Select(g => g.name == "cam_RCC" ? "cam_RCC:off" : g.name);
        Assert.Equal(expected, string.Join(" ", changed));
    }

    [Fact]
    public void LevelCompleteShowsOnlyAtTheLastTask()
    {
        GameManager gm = Scene.Manager(2, 3);
        gm.TaskComplete();
        gm.TaskComplete();
        Assert.False(gm.LevelComplete.activeSelf);
        gm.TaskComplete();
        Assert.True(gm.LevelComplete.activeSelf);
    }
}
