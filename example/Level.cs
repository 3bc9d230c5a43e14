/*
 * Builds one level's objects the way its scene would and wires their fields, so a scene load can
 * be replayed without the engine. Load replaces the scene-loaded handler, so every LoadScene call
 * builds a new Level as Current before it returns, including calls made by the score screen's
 * buttons. The constructor sets up the score manager and the finish, then sends Start. Play sends
 * Update to the score manager's object, Touch sends a trigger to the finish, and Clips reads back
 * the sounds played.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// Builds a level as its scene would and sends Start; each scene loaded later is built anew as Current.
public class Level
{
    public static Level Current;
    public ScoreManager scoreManager = new GameObject("Score manager").AddComponent<ScoreManager>();
    public WinCondition winCondition = new GameObject("Finish").AddComponent<WinCondition>();
    public ScoreScreen scoreScreen = new GameObject("Canvas").AddComponent<ScoreScreen>();
    public Collider2D player = new GameObject("Player") { tag = "Player" }.AddComponent<Collider2D>();
    // WinCondition's [SerializeField] fields are filled from these, by name.
    public CanvasGroup winPanel = new GameObject("Win panel").AddComponent<CanvasGroup>();
    public TextMeshProUGUI winText = Label("Won"), highScoreText = Label("Best"), currentScoreText = Label("Current");
    public GameObject nextLevelButton = new GameObject("Next"), showName = new GameObject("Name"), showButton = new GameObject("Button");

    public static void Load(string sceneName)
    {
        // Plain assignment drops any earlier handler, so only one Level is built per load.
        SceneManager.sceneLoaded = scene => Current = new Level();
        SceneManager.LoadScene(sceneName);
    }

    private Level()
    {
        scoreManager.howFastToDecreaseScore = 0.5f;
        scoreManager.timerScore = Label("Score");
        scoreManager.endGamePanel = new GameObject("End panel").AddComponent<CanvasGroup>();
        scoreManager.endGameText = Label("Lost");
        scoreManager.highScoreText = Label("Highscore");
        scoreManager.loseClip = new AudioClip { name = "lose" };
        scoreManager.littleTimeLeft = new AudioClip { name = "littleTimeLeft" };
        winCondition.winClip = new AudioClip { name = "win" };
        // Every SerializeField field of WinCondition needs a public Level field of the same name,
        // or GetField returns null and the lookup throws.
        foreach (FieldInfo field in typeof(WinCondition).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
        {
            if (field.IsDefined(typeof(SerializeField)))
            {
                field.SetValue(winCondition, GetType().GetField(field.Name).GetValue(this));
            }
        }
        // A CanvasGroup starts at alpha 1, so the win panel is hidden here.
        winPanel.alpha = 0;
        highScoreText.text = "Highscore : ";
        foreach (GameObject hidden in new[] { nextLevelButton, showName, showButton, currentScoreText.gameObject })
        {
            hidden.SetActive(false);
        }
        // Start goes only to the score manager's object. Awake already ran inside AddComponent,
        // before the fields above were set.
        scoreManager.gameObject.SendMessage("Start");
    }

    // Runs frames of a quarter second each.
    public void Play(int frames)
    {
        // Time.deltaTime is this times timeScale, so it becomes 0 once the time scale is 0. Forty
        // frames make 10 seconds.
        Time.unscaledDeltaTime = 0.25f;
        for (int i = 0; i < frames; i++)
        {
            scoreManager.gameObject.SendMessage("Update");
        }
    }

    public void Touch(Collider2D collider)
    {
        // Every component on the finish object gets the collider.
        winCondition.gameObject.SendMessage("OnTriggerEnter2D", collider);
    }

    public string Clips()
    {
        // The score manager's clips come first and the finish's clips after them, so the names are
        // not in time order across the two. Each new Level has new sources, so the list starts
        // empty on every load.
        return string.Join(", ", scoreManager.GetComponent<AudioSource>().played
            .Concat(winCondition.GetComponent<AudioSource>().played).Select(clip => clip.name));
    }

    private static TextMeshProUGUI Label(string name)
    {
        return new GameObject(name).AddComponent<TextMeshProUGUI>();
    }
}
