/*
 * Counts a score down over time and shows it in a label. It plays a warning sound once at 30 or
 * below. At zero it shows the loss panel with the stored best score for the current level and
 * freezes time. Setting Time.timeScale to 0 also stops this timer, because Time.deltaTime then
 * reads zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSource))]
public class ScoreManager : MonoBehaviour
{
    public float howFastToDecreaseScore;
    public TextMeshProUGUI timerScore;
    public int score = 100;
    public CanvasGroup endGamePanel;
    public TextMeshProUGUI endGameText;
    public TextMeshProUGUI highScoreText;
    private AudioSource audioSource;

    public AudioClip loseClip;
    public AudioClip littleTimeLeft;
    private float timer;
    private bool hasPlayed;
    private bool gameEnded;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        endGamePanel.alpha = 0;
        // A win or a loss left time stopped.
        Time.timeScale = 1;
    }

    void Update()
    {
        timer += Time.deltaTime; //Pakt de tijd die per 1 frame gaat en slaat die op in timer

        // With howFastToDecreaseScore at 0.5, one point goes every half second, so the starting
        // 100 reaches 0 after about 50 seconds. Resetting to zero drops any leftover fraction of a
        // frame.
        if (timer >= howFastToDecreaseScore) //Kijkt hoelang het nog duurt voor de score gaat verminderen
        {
            ReduceScore(1);
            timer = 0f;
        }
        
        // gameEnded keeps EndGame from running again on later frames while the score stays at or
        // below zero.
        if (score <= 0 && !gameEnded)
        {
            EndGame();
        }
    }
    public void ReduceScore(int amount)
    {
        score -= amount;
        // hasPlayed is only reset by reloading the scene, so the warning plays once per attempt
        // even if callers pass large amounts.
        if(score <= 30 && hasPlayed == false)
        {
            audioSource.PlayOneShot(littleTimeLeft);
            hasPlayed = true;
        }
        UpdateScoreDisplay();
    }

    private void UpdateScoreDisplay()
    {
        timerScore.text = "Score : " + score.ToString();
    }

    private void EndGame()
    {
        gameEnded = true;
        endGamePanel.alpha = 1;
        endGameText.text = "U LOST";
        Cursor.visible = true;
        audioSource.PlayOneShot(loseClip);
        // A scene named other than these three levels leaves the high score label unchanged.
        if (SceneManager.GetActiveScene().name == "Level 1")
        {
            highScoreText.text = PlayerPrefs.GetFloat("Highscore lvl 1", 0f).ToString();
            Debug.Log("Level 1");
        }
        else if (SceneManager.GetActiveScene().name == "Level 2")
        {
            highScoreText.text = PlayerPrefs.GetFloat("Highscore lvl 2", 0f).ToString();
            Debug.Log("Level 2");
        }
        else if (SceneManager.GetActiveScene().name == "Level 3")
        {
            highScoreText.text = PlayerPrefs.GetFloat("Highscore lvl 3", 0f).ToString();
            Debug.Log("Level 3");
        }
        
        
        Time.timeScale = 0;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
}
