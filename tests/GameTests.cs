/*
 * Runs the levels through Level's Load, Play and Touch and checks the labels, clips, time scale
 * and saved scores. The constructor clears the saved scores and resets the time scale before each
 * test, because both are static and outlast every scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the engine's state is static, so the tests run one after another.
public class GameTests
{
    /// <summary>
    /// These read Current on each use, so after a load they point at the new level.
    /// </summary>
    private Level level => Level.Current;
    private ScoreManager scoreManager => Level.Current.scoreManager;

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    [Fact]
    public void ScoreDropsByOneEachInterval()
    {
        // After 1 frame (0.25 s) the score is still 100. After 22 frames (5.5 s), eleven
        // half-second intervals bring it to 89.
        Level.Load("Level 1");
        level.Play(1);
        Assert.Equal(100, scoreManager.score);
        level.Play(21);
        Assert.Equal("Score : 89", scoreManager.timerScore.text);
    }

    [Fact]
    public void LowTimeWarningPlaysOnceAtThirty()
    {
        // 138 frames (34.5 s) leave 31 with no sound. 140 frames (35 s) reach 30 and play the
        // warning, and 20 more frames do not repeat it.
        Level.Load("Level 1");
        level.Play(138);
        Assert.Equal("", level.Clips());
        level.Play(2);
        Assert.Equal("littleTimeLeft", level.Clips());
        level.Play(20);
        Assert.Equal("littleTimeLeft", level.Clips());
    }

    [Fact]
    public void LossShowsTheLevelsHighScoreAndStopsTime()
    {
        // The level 1 score is there to show that only the level 2 key is read. The cursor starts
        // hidden and locked so its release can be checked.
        PlayerPrefs.SetFloat("Highscore lvl 1", 70);
        PlayerPrefs.SetFloat("Highscore lvl 2", 55);
        Level.Load("Level 2");
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        level.Play(210);
        Assert.Equal(1, scoreManager.endGamePanel.alpha);
        Assert.Equal("U LOST", scoreManager.endGameText.text);
        Assert.Equal("littleTimeLeft, lose", level.Clips());
        Assert.Equal("55", scoreManager.highScoreText.text);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
    }

    [Fact]
    public void OnlyThePlayerWinsAndOnlyAHigherScoreIsSaved()
    {
        // 20 frames (5 s) leave 90. The crate lacks the Player tag, so it does not win.
        Level.Load("Level 3");
        level.Play(20);
        level.Touch(new GameObject("Crate").AddComponent<Collider2D>());
        Assert.Equal("", level.winText.text);

        level.Touch(level.player);
        Assert.True(level.currentScoreText.gameObject.activeSelf && level.showName.activeSelf && level.showButton.activeSelf && level.nextLevelButton.activeSelf);
        Assert.Equal("90", level.currentScoreText.text);
        Assert.Equal("Highscore : 90", level.highScoreText.text);
        Assert.Equal(1, level.winPanel.alpha);
        Assert.Equal("U WON", level.winText.text);
        Assert.Equal("win", level.Clips());
        Assert.Equal(0, Time.timeScale);

        // After the restart, 40 frames (10 s) leave 80, which is lower, so 90 stays shown.
        level.scoreScreen.RestartLevel();
        level.Play(40);
        level.Touch(level.player);
        Assert.Equal("Highscore : 90", level.highScoreText.text);
    }

    [Fact]
    public void LevelButtonsLoadALevelThatPlays()
    {
        Level.Load("Level 1");
        level.Touch(level.player);
        level.scoreScreen.NextLevel();
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        // After the restart, 2 frames (0.5 s) take one point off to give 99, which shows the
        // restarted level plays again.
        level.Play(200);
        level.scoreScreen.RestartLevel();
        level.Play(2);
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        Assert.Equal(99, scoreManager.score);
        level.scoreScreen.Level3();
        Assert.Equal("Level 3", SceneManager.GetActiveScene().name);
    }
}
