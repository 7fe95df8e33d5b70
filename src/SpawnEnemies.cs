using UnityEngine;

public class SpawnEnemies : MonoBehaviour
{
    public GameObject enemy;
    float cooldown_;
    float cooldown1;
    public float cooldown2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        cooldown();
    }

    private void cooldown()
    {
        // cooldown_ is never assigned, so it stays 0 and this counts cooldown1 down to zero before
        // each spawn.
        if (cooldown1 > cooldown_)
        {
            cooldown1 -= Time.deltaTime;
        }
        else
        {
            // Spawns at a random x across the play area at height 5; the first spawn happens
            // immediately since cooldown1 starts at 0.
            Instantiate(enemy, new Vector3(Random.Range(-8.268f, 8.293f), 5, 0), Quaternion.identity);
            cooldown1 = cooldown2;
        }







        }

    }
