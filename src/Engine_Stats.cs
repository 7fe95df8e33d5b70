using UnityEngine;

public class Engine_Stats : MonoBehaviour
{
    public float hp;
    public float hp_max;
    public float attack_damage;
    public float attack_coldown;
    public float base_speed;
    // Start is called before the first frame update
    void Start()
    {
        // hp_max must be positive in the inspector, otherwise Death destroys the object on its
        // first Update.
        hp = hp_max;
    }

    // Update is called once per frame
    void Update()
    {
        Death();
    }

    private void Death()
    {
        // Checked every frame, so damage taken anywhere is applied here on the next Update.
        if(hp<=0)
        {
            Destroy(gameObject);
        }
    }
}
