/*
 * Button handlers that load a scene by name: level two, level three, or the current scene again
 * from its start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreScreen : MonoBehaviour
{
   public void NextLevel()
    {
        SceneManager.LoadScene("Level 2");

    }

    public void Level3()
    {
        SceneManager.LoadScene("Level 3");
    }

    public void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
