// The menu and the two training scenes, as the example builds them.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class look
{
    /// <summary>
    /// Both helpers find objects by exact name, so spawned copies are looked up with the "(Clone)"
    /// suffix.
    /// </summary>
    public static T get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// y defaults to 1, the height at which the start test finds player1.
    /// </summary>
    public static void place(string name, float x, float y = 1)
    {
        GameObject.Find(name).transform.position = new Vector3(x, y, 0);
    }

    public static int scene
    {
        get { return SceneManager.GetActiveScene().buildIndex; }
    }
}

public class training
{
    [Fact]
    public void start_button_opens_player1_training()
    {
        game.boot(0);
        Assert.True(game.click("starthelp"));
        game.run(0.1f);
        Assert.Equal(1, look.scene);
        Assert.Equal(1, GameObject.Find("player1").transform.position.y, 2);
        Assert.Empty(runtime.errors);
    }

    [Fact]
    public void quit_button_ends_the_game()
    {
        game.boot(0);
        game.click("quiz_game");
        Assert.True(Application.quitRequested);
    }

    [Theory]
    [InlineData(1, "w", "s", "k", "l", "a")]
    [InlineData(2, "up", "down", "[2]", "[3]", "left")]
    public void four_moves_lead_on_a_fall_reloads_escape_goes_back(int n, string jump, string roll, string shield, string special, string walk)
    {
        // Scene n is fighter n's training. Jump, roll and shield keep it, and the special key
        // moves on to n + 1, which is the arena after fighter 2.
        game.boot(n);
        foreach (string key in new string[] { jump, roll, shield })
        {
            game.run(0.2f, key);
            Assert.Equal(n, look.scene);
        }
        game.run(0.2f, special);
        Assert.Equal(n + 1, look.scene);

        game.boot(n);
        // Three seconds of walking left carry the fighter past -8.5. Within two more seconds the
        // scene has reloaded it at x 0, and escape goes back one scene.
        game.run(3, walk);
        Assert.True(GameObject.Find("player" + n).transform.position.x < -8.5f);
        game.run(2);
        Assert.Equal(n, look.scene);
        Assert.Equal(0, GameObject.Find("player" + n).transform.position.x, 2);
        game.run(0.1f, "escape");
        Assert.Equal(n - 1, look.scene);
        Assert.Empty(runtime.errors);
    }
}
