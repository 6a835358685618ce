/*
 * Runs a level's countdown and end states through static flags shared with other scripts. The
 * first Update, while is_touch is false, shows the hint for three seconds with the clock paused,
 * then reveals the HUD. While unpaused, gameTime counts down and the label shows minutes:seconds.
 * If under one second remains or is_Timeup is set, the game-over panel appears after one second.
 * Reaching the target count shows level complete after three seconds.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour
{

    public GameObject Player;
    public GameObject gameover;
    public GameObject levelcomplete;
    public GameObject hint;
    public GameObject hud;

    /// <summary>
    /// is_pause stops the countdown and also makes game over and level complete act only once.
    /// </summary>
    public static bool is_pause = false;
    public static bool is_touch;
    public GUITexture pause;
    public GUITexture hit;

    public static float gameTime;
    float totaltime;

    public static float remaintime;
    static float best;
    static float current;

    public GUIText time;
    public GUIText lvlhint;
    public GUIText target;
    GameObject instantiatedObj;

    int a;
    public int cur_target;
    public GameObject[] Bear;
    public GameObject[] Boar;
    public GameObject[] Stag;
    public GameObject[] Wolf;
    public GameObject[] Rhino;
    public Vector3[] playerPositions;
    public static bool is_Timeup;
    public static bool is_completed;
    public AudioClip attack;
    string text = string.Empty;
    string animaltext = string.Empty;
    string targettext = string.Empty;
    int totaltarget = 2;

    

    void Update()
    {
        if (is_touch == true && is_pause == false)
        {
            if (gameTime > 0)
            {
                // Example: gameTime 125.7 gives minutes 2 and seconds 5, shown as "02:05"; the
                // label uses the value before this frame's decrement.
                int minutes = Mathf.FloorToInt(gameTime / 60);
                int seconds = Mathf.FloorToInt(gameTime - minutes * 60);

                gameTime -= Time.deltaTime;
                // remaintime is totaltime minus the time still left.
                remaintime = totaltime - gameTime;
                text = string.Format("{00:00}:{01:00}", minutes, seconds);
                time.text = text;
            }
        }
        else
        {
            // Once the hint has started, a paused state just returns here and skips the time-up
            // and target checks below.
            if (is_touch == true)
            {
                return;
            }
            // Setting both flags keeps this branch from running again; HintWait clears is_pause
            // three seconds later.
            StartCoroutine(HintWait());
            is_touch = true;
            is_pause = true;
        }

        if (gameTime < 1 || is_Timeup == true)
        {
            if (is_pause == true)
            {
                return;
            }
            // StartCoroutine runs WaitGameOver up to its first yield at once, so it reads
            // is_Timeup before the flag is cleared below.
            StartCoroutine(WaitGameOver());
            is_pause = true;
            is_Timeup = false;
        }

        target.text = "Target " + cur_target + "/" + totaltarget;

        // This starts a new WaitLevelComplete every frame the target is met; LevelComplete's
        // is_pause check lets only the first one show the panel.
        if (cur_target == totaltarget)
        {
            StartCoroutine(WaitLevelComplete());
        }
    }

    IEnumerator WaitGameOver()
    {
        if (is_Timeup == true)
        {
            // The hit overlay and attack sound appear only when is_Timeup ended the game, not when
            // the clock ran out.
            hit.enabled = true;
            audio.PlayOneShot(attack);
        }

        yield return new WaitForSeconds(1);

        hit.enabled = false;
        Gameover();
    }
    IEnumerator WaitLevelComplete()
    {
        yield return new WaitForSeconds(3);
        LevelComplete();
    }
    IEnumerator HintWait()
    {
        yield return new WaitForSeconds(3);
        is_pause = false;
        hint.SetActiveRecursively(false);
        hud.SetActive(true);
        Debug.Log("is_pause"+is_pause);
    }
    void Gameover()
    {
        pause.enabled = false;
        gameover.SetActiveRecursively(true);
    }


    void LevelComplete()
    {
        if (is_pause == true)
        {
            return;
        }
        pause.enabled = false;
        is_pause = true;
        levelcomplete.SetActiveRecursively(true);
        is_completed = true;
        // current holds the time taken, totaltime minus the gameTime left.
        current = totaltime - gameTime;
        

    }

    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(2);
    }


}
