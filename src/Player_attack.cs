/*
 * Fires an upward projectile while Space is held, passing it the attack damage from the
 * Engine_Stats on the same object, then counts frame time until attack_coldown has passed before
 * the next shot.
 */
using UnityEngine;

public class Player_attack : MonoBehaviour
{
    private Engine_Stats stats;
    public GameObject projectile_;
    public bool can_atack = true;
    float cooldown;
    // Start is called before the first frame update
    void Start()
    {
        stats = GetComponent<Engine_Stats>();
    }

    // Update is called once per frame
    void Update()
    {
        attack();
        attack_cooldown();
    }

    private void attack()
    {
        if (Input.GetKey(KeyCode.Space) && can_atack == true)
        {
            GameObject shot = Instantiate(projectile_, transform.position, Quaternion.identity);
            shot.GetComponent<attack_damage>().damage = stats.attack_damage;
            shot.GetComponent<Rigidbody2D>().AddForce(Vector2.up*5f , ForceMode2D.Impulse);
            cooldown = 0;
            can_atack = false;
        }
    }
    private void attack_cooldown()
    {
        // Once cooldown reaches attack_coldown, the else branch re-arms firing; with 0.5 at 60
        // frames per second that is about 30 frames between shots.
        if(cooldown < stats.attack_coldown&& !can_atack)
        {
            cooldown += Time.deltaTime;
        }
        else
        {
            can_atack =true;
        }
    }
}
