using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Counts down the level time every frame and writes elapsed time, kill count and coins into three
/// screen slots: 0 lose, 1 win, 2 pause. When the time runs out it calls GameOverFunc.
/// </summary>
public class TimeScript : MonoBehaviour
{

    public float initailtime = 200;
    public float totalTime;                             //Variable we will update with our script
    public Text timer;                                  //Visual representation of total time
    private int Result;
    private CharacterDamage CD = new CharacterDamage();
    private FPSPlayer FP = new FPSPlayer();
    public Text[] CoinsText;

    public float TimePlayed;

    public Text[] ShowTime;

    public Text[] Killed;

    private void Update()
    {
        Execution();

    }
    public void Execution()
    {
        totalTime = totalTime - Time.deltaTime;
        UpdateLevelTimer(Mathf.Max(totalTime, 0.0f));

        TimePlayed = initailtime - totalTime;

        // The kill count for the current level. Both arrays need an entry at index
        // MainMenue.LevelNo.
        Result = GameObject.Find("FPS Player").GetComponent<FPSPlayer>().currentEnemies[MainMenue.LevelNo] - GameObject.Find("FPS Player").GetComponent<FPSPlayer>().TotalEnemies[MainMenue.LevelNo];

        if (GameObject.Find("FPS Player").GetComponent<FPSPlayer>().hitPoints > 0)
        {
            ShowFinalTimerAfterFailed(TimePlayed);
            Killed[0].text = Result.ToString();
            CoinsText[0].text = GameObject.Find("FPS Player").GetComponent<FPSPlayer>().PlayerCoins.ToString();
        }
        if (GameObject.Find("FPS Player").GetComponent<FPSPlayer>().TotalEnemies[MainMenue.LevelNo] >= 0)
        {
            Killed[1].text = Result.ToString();
            ShowFinalTimerAfterWin(TimePlayed);
            CoinsText[1].text = GameObject.Find("FPS Player").GetComponent<FPSPlayer>().PlayerCoins.ToString();
        }
        // The clamp keeps totalTime at 0. Update keeps subtracting, so this branch and
        // GameOverFunc run again on every later frame.
        if (totalTime <= 0.0f)
        {
            totalTime = 0.0f;
            GameObject.Find("FPS Player").GetComponent<FPSPlayer>().GameOverFunc();
        }
        if (!GameObject.Find("FPS Player").GetComponent<FPSPlayer>().paused)
        {
            ShowFinalTimerPause(TimePlayed);
            Killed[2].text = Result.ToString();
            CoinsText[2].text = GameObject.Find("FPS Player").GetComponent<FPSPlayer>().PlayerCoins.ToString();
        }


    }


    /// <summary>
    /// Formats seconds as m:ss. For example, 125.3 gives 2:05.
    /// </summary>
    public void UpdateLevelTimer(float totalSeconds)
    {

        int minutes = Mathf.FloorToInt(totalSeconds / 60f);                     //divide the time by 60 to return minutes. i.e second variable is 118/60=1.5666666666.. = 1 minute
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);                      // modulus 60 of the second variable is 58 seconds ACTUALLY 57.99999999=58

        // Rounding can give 60. For example, 119.6 gives 1 minute and Round(59.6) = 60, which is
        // carried over so it shows 2:00 instead of 1:60.
        if (seconds == 60)
        {
            seconds = 0;
            minutes = minutes + 1;
        }

        timer.text = minutes.ToString("0") + ":" + seconds.ToString("00");


    }


    /// <summary>
    /// Lose screen, slot 0. It uses the same rounding and carry as UpdateLevelTimer.
    /// </summary>
    public void ShowFinalTimerAfterFailed(float TimePlays)
    {
        int minutes = Mathf.FloorToInt(TimePlays / 60f);                     //divide the time by 60 to return minutes. i.e second variable is 118/60=1.5666666666.. = 1 minute
        int seconds = Mathf.RoundToInt(TimePlays % 60f);                      // modulus 60 of the second variable is 58 seconds ACTUALLY 57.99999999=58

        if (seconds == 60)
        {
            seconds = 0;
            minutes = minutes + 1;
        }

        ShowTime[0].text = minutes.ToString("0") + ":" + seconds.ToString("00");



    }
    /// <summary>
    /// Win screen, slot 1. It uses the same rounding and carry.
    /// </summary>
    public void ShowFinalTimerAfterWin(float TimePlays2)
    {
        int minutes = Mathf.FloorToInt(TimePlays2 / 60f);                     //divide the time by 60 to return minutes. i.e second variable is 118/60=1.5666666666.. = 1 minute
        int seconds = Mathf.RoundToInt(TimePlays2 % 60f);                      // modulus 60 of the second variable is 58 seconds ACTUALLY 57.99999999=58

        if (seconds == 60)
        {
            seconds = 0;
            minutes = minutes + 1;
        }

        ShowTime[1].text = minutes.ToString("0") + ":" + seconds.ToString("00");



    }

    /// <summary>
    /// Pause screen, slot 2. It uses the same rounding and carry.
    /// </summary>
    public void ShowFinalTimerPause(float TimePlays3)
    {
        int minutes = Mathf.FloorToInt(TimePlays3 / 60f);                     //divide the time by 60 to return minutes. i.e second variable is 118/60=1.5666666666.. = 1 minute
        int seconds = Mathf.RoundToInt(TimePlays3 % 60f);                      // modulus 60 of the second variable is 58 seconds ACTUALLY 57.99999999=58

        if (seconds == 60)
        {
            seconds = 0;
            minutes = minutes + 1;
        }

        ShowTime[2].text = minutes.ToString("0") + ":" + seconds.ToString("00");



    }

    void Start()
    {
        // initailtime is the fallback. Only levels 1 to 17 get their own value from timeByLevel.
        totalTime = initailtime;
        timeByLevel();
        initailtime = totalTime;                        // TimePlayed counts from the level's own time
    }

    /// <summary>
    /// Seconds allowed per level. Any other level number keeps the value set in Start.
    /// </summary>
    private void timeByLevel()
    {
        if (MainMenue.LevelNo == 1)
        {
            totalTime = 60;
        }
        if (MainMenue.LevelNo == 2)
        {
            totalTime = 90;
        }
        if (MainMenue.LevelNo == 3)
        {
            totalTime = 150;
        }
        if (MainMenue.LevelNo == 4)
        {
            totalTime = 240;
        }
        if (MainMenue.LevelNo == 5)
        {
            totalTime = 240;
        }
        if (MainMenue.LevelNo == 6)
        {
            totalTime = 240;
        }
        if (MainMenue.LevelNo == 7)
        {
            totalTime = 150;
        }
        if (MainMenue.LevelNo == 8)
        {
            totalTime = 180;
        }
        if (MainMenue.LevelNo == 9)
        {
            totalTime = 160;
        }
        if (MainMenue.LevelNo == 10)
        {
            totalTime = 200;
        }
        if (MainMenue.LevelNo == 11)
        {
            totalTime = 90;
        }
        if (MainMenue.LevelNo == 12)
        {
            totalTime = 120;
        }
        if (MainMenue.LevelNo == 13)
        {
            totalTime = 150;
        }
        if (MainMenue.LevelNo == 14)
        {
            totalTime = 150;
        }
        if (MainMenue.LevelNo == 15)
        {
            totalTime = 150;
        }
        if (MainMenue.LevelNo == 16)
        {
            totalTime = 180;
        }
        if (MainMenue.LevelNo == 17)
        {
            totalTime = 40;
        }
    }
}
