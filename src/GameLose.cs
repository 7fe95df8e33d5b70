using UnityEngine;

public class GameLose : MonoBehaviour
{
    public GameObject GameLoser;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        game_lose();
        
    }

    private void game_lose()
    {
        // Relies on the player object being named exactly "Player"; Find returns null once it is
        // destroyed.
        if (GameObject.Find("Player")==null)
        {
            GameLoser.SetActive(true);
        }
    }
    /// <summary>
    /// An enemy reaching this trigger also ends the game, even with the player alive.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag =="Enemy")
        {
            GameLoser.SetActive(true);
        }
    }

}
