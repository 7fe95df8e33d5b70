/*
 * Builds the scene in code: Box makes a tagged object with a sized box collider, and Stats
 * attaches Engine_Stats. The shot and enemy objects are built inactive, so Engine.Active skips
 * them in every frame pass. They are handed to the player's and enemy's attack scripts and to the
 * spawner, and the copies that Instantiate makes start active. The GameLoser object is likewise
 * inactive and is given to the GameLose trigger on the bottom strip.
 */
using UnityEngine;

// SampleScene, built in C# as the editor's scene file would hold it.
public static class SampleScene
{
    public static void Build()
    {
        var playerShot = Shot<attack_damage>("PlayerShot");
        var enemyShot = Shot<attack_damage_enemy>("EnemyShot");

        // After the position come width, height and isTrigger. The enemy gets hp_max 2, damage 1,
        // attack_coldown 2 and base_speed 1.5, and its gravityScale of 0.002 gives a downward pull
        // of 9.81 × 0.002 ≈ 0.02 units/s² in the stub.
        var enemy = Box("Enemy", "Enemy", 0, 0, 1, 1, false);
        Stats(enemy, 2, 1, 2, 1.5f);
        enemy.AddComponent<enemy_movement>();
        enemy.AddComponent<enemy_attack>().projectile_ = enemyShot;
        enemy.AddComponent<Rigidbody2D>().gravityScale = 0.002f;
        enemy.SetActive(false);

        var player = Box("Player", "Player", 0, -4, 1, 1, false);
        Stats(player, 3, 1, 0.5f, 3);
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        player.AddComponent<Player>();
        player.AddComponent<Player_attack>().projectile_ = playerShot;

        var spawner = new GameObject("Spawner").AddComponent<SpawnEnemies>();
        spawner.enemy = enemy;
        spawner.cooldown2 = 4;

        Box("WallLeft", "Wall", -9.5f, 0, 1, 20, false);
        Box("WallRight", "wall2", 9.5f, 0, 1, 20, false);
        Stats(Box("Shield", "Destructive", -5, -2.5f, 2, 0.5f, false), 5, 0, 0, 0);
        Stats(Box("Shield", "Destructive", 5, -2.5f, 2, 0.5f, false), 5, 0, 0, 0);

        var loser = new GameObject("GameLoser");
        loser.AddComponent<GameRestart>();
        loser.SetActive(false);
        // A 40-wide trigger at y -6: an enemy at y -5.2 overlaps it, since the gap of 0.8 is below
        // the half-heights 0.5 + 0.5.
        Box("Bottom", "Untagged", 0, -6, 40, 1, true).AddComponent<GameLose>().GameLoser = loser;
    }

    // A shot prefab: an inactive trigger that flies straight, carrying its damage script.
    static GameObject Shot<T>(string name) where T : MonoBehaviour, new()
    {
        var shot = Box(name, "Untagged", 0, 0, 0.2f, 0.4f, true);
        shot.AddComponent<Rigidbody2D>().gravityScale = 0;
        shot.AddComponent<T>();
        shot.SetActive(false);
        return shot;
    }

    static GameObject Box(string name, string tag, float x, float y, float width, float height, bool isTrigger)
    {
        var box = new GameObject(name) { tag = tag };
        box.transform.position = new Vector3(x, y, 0);
        var collider = box.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = isTrigger;
        return box;
    }

    static void Stats(GameObject box, float hp_max, float attack_damage, float attack_coldown, float base_speed)
    {
        var stats = box.AddComponent<Engine_Stats>();
        stats.hp_max = hp_max;
        stats.attack_damage = attack_damage;
        stats.attack_coldown = attack_coldown;
        stats.base_speed = base_speed;
    }
}
