using UnityEngine;

public class attack_damage : MonoBehaviour
{
    public float damage;
    // Start is called before the first frame update
    void Start()
    {
        // Removes a shot that hits nothing after 10 seconds so missed shots do not pile up.
        Destroy(gameObject, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only objects tagged "Enemy" or "Destructive" take damage, and each must have
        // Engine_Stats.
        if (collision.gameObject.tag == "Enemy")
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
