/*
 * Plays a short run through the levels and prints the state after each step. Each button that
 * loads a scene replaces Level.Current, so the lines after it act on the new level.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's part: loads level 1, runs frames, lets colliders touch the finish and presses buttons.
Level.Load("Level 1");
// 40 frames of 0.25 s each make 10 seconds.
Level.Current.Play(40);
Show("level 1, 10 seconds");
Level.Current.Touch(new GameObject("Crate").AddComponent<Collider2D>());
Show("a crate touches the finish");
Level.Current.Touch(Level.Current.player);
Show("the player reaches it");
Level.Current.scoreScreen.NextLevel();
// 200 frames make 50 seconds.
Level.Current.Play(200);
Show("NextLevel, 50 seconds");
Level.Current.scoreScreen.RestartLevel();
Level.Current.Play(4);
Show("RestartLevel, 1 second");

static void Show(string moment)
{
    Level level = Level.Current;
    ScoreManager score = level.scoreManager;
    // Prints the scene, the score label, the time scale, the five labels and the clips played.
    Console.WriteLine($"{moment}: {SceneManager.GetActiveScene().name}, {score.timerScore.text}, time scale {Time.timeScale}\n  "
        + $"'{score.endGameText.text}' '{score.highScoreText.text}' '{level.winText.text}' '{level.currentScoreText.text}' '{level.highScoreText.text}' clips: {level.Clips()}");
}
