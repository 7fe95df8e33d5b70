using UnityEngine;

public class attack_damage_enemy : MonoBehaviour
{
    public float damage;
    // Start is called before the first frame update
    void Start()
    {
        // Removes a shot that hits nothing after 10 seconds.
        Destroy(gameObject, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Enemy shots damage only the player and objects tagged "Destructive"; other enemies are
        // ignored.
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<Engine_Stats>().hp -= damage;
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "Destructive")
        {
            collision.gameObject.GetComponent<Engine_Stats>().hp -= damage;
            Destroy(gameObject);
        }
    }

}
