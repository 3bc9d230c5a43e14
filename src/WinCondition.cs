/*
 * When an object tagged Player enters this trigger, it takes the ScoreManager's current score as
 * the level result. It compares that score with the best one stored in PlayerPrefs under a key
 * chosen by the scene name, and saves it if higher. It then shows the win panel with both scores,
 * reveals the name and button objects, plays the win sound and sets time scale to 0.
 * ScoreManager's Start undoes that on the next scene load.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
[RequireComponent(typeof(AudioSource))]
public class WinCondition : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup winPanel;
    [SerializeField]
    private TextMeshProUGUI winText;
    [SerializeField]
    private ScoreManager scoreManager;
    [SerializeField]
    private TextMeshProUGUI highScoreText;
    [SerializeField]
    private TextMeshProUGUI currentScoreText;
    [SerializeField]
    private GameObject nextLevelButton;
    [SerializeField]
    private GameObject showName;
    [SerializeField]
    private GameObject showButton;
    int currentScore;
    float savedHighScore;
    private AudioSource audioSource;
    public AudioClip winClip;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            currentScore = scoreManager.score;

            // For a scene outside the three levels, savedHighScore keeps its earlier value, which
            // is 0 on a first win.
            if(SceneManager.GetActiveScene().name =="Level 1")
            {
                savedHighScore = PlayerPrefs.GetFloat("Highscore lvl 1", 0f);
            }
            if (SceneManager.GetActiveScene().name == "Level 2")
            {
                savedHighScore = PlayerPrefs.GetFloat("Highscore lvl 2", 0f);
            }
            if(SceneManager.GetActiveScene().name == "Level 3")
            {
                savedHighScore = PlayerPrefs.GetFloat("Highscore lvl 3", 0f);
            }
            currentScoreText.gameObject.SetActive(true);
            currentScoreText.text = currentScore.ToString();

            // Only a strictly higher score is saved. With 72 stored, a score of 80 is saved and
            // shown, while a score of 72 leaves the stored value and shows it.
            if(currentScore > savedHighScore )
            {
                if (SceneManager.GetActiveScene().name == "Level 1")
                {
                    PlayerPrefs.SetFloat("Highscore lvl 1", currentScore);
                }
                
                if (SceneManager.GetActiveScene().name == "Level 2")
                {
                    PlayerPrefs.SetFloat("Highscore lvl 2", currentScore);
                }

                if (SceneManager.GetActiveScene().name == "Level 3")
                {
                    PlayerPrefs.SetFloat("Highscore lvl 3", currentScore);
                }
                // The score is appended to the label's existing text, so whatever the label
                // already holds acts as a prefix.
                highScoreText.text += currentScore.ToString();
            }
            else
            {
                highScoreText.text += savedHighScore.ToString();
            }
            winPanel.alpha = 1;
            winText.text = "U WON";
            showName.SetActive(true);
            showButton.SetActive(true);
            Cursor.visible = true;
            audioSource.PlayOneShot(winClip);
            nextLevelButton.SetActive(true);
            if(winPanel.alpha >= 1 )
            {
                // Stopping time also stops ScoreManager's countdown, so the score no longer falls
                // behind the win panel.
                Time.timeScale = 0;
            }
        }
    }
}
