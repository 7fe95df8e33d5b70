using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    // Loads SampleScene as the start does.
    static GameObject Load()
    {
        SceneManager.buildSettings["SampleScene"] = SampleScene.Build;
        SceneManager.LoadScene("SampleScene");
        return GameObject.Find("Player");
    }

    static void Run(int frames, params KeyCode[] keys)
    {
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    [Fact]
    public void Moving()
    {
        var player = Load();
        float start = player.transform.position.x;
        Run(20, KeyCode.D);
        Assert.True(player.transform.position.x > start);
    }
}
