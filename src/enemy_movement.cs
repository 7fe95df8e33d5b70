/*
 * Moves an enemy sideways at its base speed each physics step from a random starting direction,
 * reversing when it collides with objects tagged Wall or wall2.
 */
using UnityEngine;

public class enemy_movement : MonoBehaviour
{
    private Engine_Stats stats;
    bool moving_left;
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with int arguments excludes the upper bound, so it returns 0 or 1, an even
        // chance of starting left.
        if(Random.Range(0,2)==1)
        {
            moving_left = true;
        }
        else
        {
            moving_left = false;
        }
            stats = gameObject.GetComponent<Engine_Stats>();
        speed = stats.base_speed;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        movement();
    }

    private void movement()
    {
        if (moving_left)
        {
            transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
        }
        if (!moving_left)
        {
            transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A Wall hit sends it right; a wall2 hit sends it left.
        if (collision.gameObject.tag == "Wall")
        {
            moving_left = false;
        }
        if (collision.gameObject.tag == "wall2")
        {
            moving_left = true;
        }
    }



}
