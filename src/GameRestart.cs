using UnityEngine;

public class GameRestart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayAgain()
    {
        // The scene name must match a scene in the build settings, or loading fails.
        UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");
    }
}
