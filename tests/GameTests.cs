/*
 * Tests of SampleScene driven through the stub engine. Load rebuilds the scene, keeps its enemy
 * prefab in a static field and can switch the spawner off. Enemy places active copies of that
 * prefab, and Run holds the given keys for a number of 0.02 s frames. Each test sets its own keys,
 * frame counts and placed enemies, then checks positions, hp and which objects remain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static GameObject enemy;

    // Loads SampleScene as the start does; without spawning, the tests place the enemies.
    static GameObject Load(bool spawning = true)
    {
        SceneManager.buildSettings["SampleScene"] = SampleScene.Build;
        SceneManager.LoadScene("SampleScene");
        var spawner = Object.FindObjectsOfType<SpawnEnemies>()[0];
        enemy = spawner.enemy;
        // An inactive spawner is skipped by every frame pass, so Load(false) leaves placing
        // enemies to the tests.
        spawner.gameObject.SetActive(spawning);
        return GameObject.Find("Player");
    }

    static GameObject Enemy(float x, float y, float speed = 0)
    {
        var copy = Object.Instantiate(enemy, new Vector3(x, y, 0), Quaternion.identity);
        copy.GetComponent<Engine_Stats>().base_speed = speed;
        return copy;
    }

    static void Run(int frames, params KeyCode[] keys)
    {
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    static float Hp(GameObject o) => o.GetComponent<Engine_Stats>().hp;

    [Fact]
    public void Moving()
    {
        var body = Load().GetComponent<Rigidbody2D>();
        Run(20, KeyCode.A, KeyCode.D);
        Assert.Equal(0, body.velocity.x);
        Run(20, KeyCode.D);
        Assert.True(body.velocity.x > 0);
        Run(40, KeyCode.A);
        Assert.True(body.velocity.x < 0);
    }

    [Fact]
    public void Firing()
    {
        var player = Load(false);
        Run(1, KeyCode.Space);
        var shot = Assert.Single(Object.FindObjectsOfType<attack_damage>()).transform;
        Assert.Equal(player.transform.position.y, shot.position.y);
        Run(1);
        Assert.True(shot.position.y > player.transform.position.y);
        Run(48, KeyCode.Space);
        Assert.Equal(2, Object.FindObjectsOfType<attack_damage>().Length);
    }

    [Fact]
    public void PlayerShots()
    {
        var player = Load(false);
        var target = Enemy(0, -2);
        Run(2, KeyCode.Space);
        Assert.Single(Object.FindObjectsOfType<attack_damage>());
        Assert.Equal(3, Hp(player));
        // The shot starts at the player's y of -4 and meets the enemy at -2 once it is above -2.7,
        // since the half-heights 0.2 + 0.5 give 0.7. One hit takes the enemy's hp_max of 2 down to
        // 1.
        Run(30);
        Assert.Equal(1, Hp(target));
        Assert.Empty(Object.FindObjectsOfType<attack_damage>());
        Run(1, KeyCode.Space);
        Run(30);
        // Find sees only active objects, so the inactive prefab, also named Enemy, does not count
        // here.
        Assert.Null(GameObject.Find("Enemy"));

        var shield = GameObject.Find("Shield");
        shield.transform.position = new Vector3(0, -2.5f, 0);
        Run(1, KeyCode.Space);
        Run(30);
        Assert.Equal(4, Hp(shield));
        shield.transform.position = new Vector3(-5, -2.5f, 0);
        Run(1, KeyCode.Space);
        // With the shield back at x -5, nothing is in the shot's way. The shot is still there 491
        // frames after firing and gone 15 frames later, about 9.8 to 10.1 s.
        Run(490);
        Assert.Single(Object.FindObjectsOfType<attack_damage>());
        Run(15);
        Assert.Empty(Object.FindObjectsOfType<attack_damage>());
    }

    [Fact]
    public void Spawning()
    {
        Load();
        Run(1);
        var first = Assert.Single(Object.FindObjectsOfType<enemy_movement>()).transform.position;
        Assert.Equal(5, first.y, 2);
        Assert.InRange(first.x, -8.268f, 8.293f);
        // cooldown2 of 4 divided by 0.02 gives 200 frames. One enemy remains after 1 + 195 frames,
        // and there are two after 1 + 205.
        int frames = (int)(Object.FindObjectsOfType<SpawnEnemies>()[0].cooldown2 / Time.deltaTime);
        Run(frames - 5);
        Assert.Single(Object.FindObjectsOfType<enemy_movement>());
        Run(10);
        Assert.Equal(2, Object.FindObjectsOfType<enemy_movement>().Length);
    }

    [Fact]
    public void EnemyWalking()
    {
        Load(false);
        Random.InitState(2); // the first enemy starts walking left, the second right
        // At x ±8.6 each 1-wide enemy already overlaps its 1-wide wall at ±9.5, since the gap of
        // 0.9 is below 1. Both must move inward within 10 frames.
        var left = Enemy(-8.6f, 0, 1.5f).transform;
        var right = Enemy(8.6f, 0, 1.5f).transform;
        Run(10);
        Assert.True(left.position.x > -8.6f);
        Assert.True(right.position.x < 8.6f);
    }

    [Fact]
    public void EnemyFire()
    {
        var player = Load(false);
        Enemy(0, 0);
        var below = Enemy(0, -2);
        Run(2);
        Assert.All(Object.FindObjectsOfType<attack_damage_enemy>(), shot => Assert.True(shot.GetComponent<Rigidbody2D>().velocity.y < 0));
        Run(40);
        // Neither shot lowers the lower enemy's hp of 2, while the player's 3 falls to 1, one
        // point per shot.
        Assert.Equal(2, Hp(below));
        Assert.Equal(1, Hp(player));
        Assert.Empty(Object.FindObjectsOfType<attack_damage_enemy>());
    }

    [Fact]
    public void Losing()
    {
        var player = Load();
        Run(1);
        Assert.Null(GameObject.Find("GameLoser"));
        player.GetComponent<Engine_Stats>().hp = 0;
        Run(2);
        Assert.NotNull(GameObject.Find("GameLoser"));

        Load(false);
        // At y -5.2 the enemy overlaps the bottom strip at -6, which shows GameLoser while the
        // player still stands.
        Enemy(3, -5.2f);
        Run(1);
        Assert.NotNull(GameObject.Find("Player"));
        Assert.NotNull(GameObject.Find("GameLoser"));
    }

    [Fact]
    public void PlayingAgain()
    {
        var player = Load();
        Run(1);
        var old = Object.FindObjectsOfType<enemy_movement>()[0];
        player.transform.position = new Vector3(2, -4, 0);
        player.GetComponent<Engine_Stats>().hp = 0;
        Run(2);
        GameObject.Find("GameLoser").GetComponent<GameRestart>().PlayAgain();
        Run(1);
        // A frame after PlayAgain, GameLoser is no longer found. A fresh Find gives a player at x
        // 0 with 3 hp, and the first enemy copy is no longer active.
        Assert.Null(GameObject.Find("GameLoser"));
        player = GameObject.Find("Player");
        Assert.Equal(0, player.transform.position.x);
        Assert.Equal(3, Hp(player));
        Assert.DoesNotContain(old, Object.FindObjectsOfType<enemy_movement>());
    }
}
