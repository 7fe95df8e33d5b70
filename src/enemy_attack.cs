/*
 * Fires a downward projectile whenever its cooldown allows, with no input check, passing the
 * Engine_Stats attack damage to the shot's attack_damage_enemy component, then advances the timer.
 */
using UnityEngine;

public class enemy_attack : MonoBehaviour
{
    private Engine_Stats stats;
    public GameObject projectile_;
    float cooldown;
    bool can_attack = true;
    // Start is called before the first frame update
    void Start()
    {
        stats = gameObject.GetComponent<Engine_Stats>();
    }

    // Update is called once per frame
    void Update()
    {
        attack();
        Cooldown();
    }
    private void attack()
    {
        if(can_attack)
        {
            GameObject shot = Instantiate(projectile_, transform.position, Quaternion.identity);
            shot.GetComponent<attack_damage_enemy>().damage = stats.attack_damage;
            shot.GetComponent<Rigidbody2D>().AddForce(Vector2.down * 5f, ForceMode2D.Impulse);
            cooldown = 0;
            can_attack = false;
        }
    }
    private void Cooldown()
    {
        // can_attack starts true, so the first shot comes on the first Update; later shots repeat
        // each time cooldown reaches attack_coldown.
        if (cooldown < stats.attack_coldown && !can_attack)
        {
            cooldown += Time.deltaTime;
        }
        else
        {
            can_attack = true;
        }
    }

}
