using UnityEngine;

public class Player : MonoBehaviour
{
    private Engine_Stats stats;
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        stats = gameObject.GetComponent<Engine_Stats>();
        speed = stats.base_speed;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Movement();
    }
    private void Movement()
    {
        if (Input.GetKey(KeyCode.A))
        {
           // Impulse scaled by deltaTime gives a steady push per physics step; with no drag the
           // player keeps drifting after release.
           gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * speed*Time.deltaTime,ForceMode2D.Impulse);
        }
        // Both keys held apply opposite forces that cancel out.
        if (Input.GetKey(KeyCode.D))
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right *speed*Time.deltaTime,ForceMode2D.Impulse);
        }
    }
}
