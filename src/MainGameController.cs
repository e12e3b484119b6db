/*
 * Runs one level's session. It keeps the player's health, coins and bullets in static fields
 * behind clamped properties that other scripts change. It counts a level timer down once per
 * second and copies changed stats to the top UI through polling coroutines. A zero timer or zero
 * health sets the static GameOver flag. Update turns GameOver or GameCompleted into a one-time
 * result dialog. That dialog's coroutine plays a star sequence, counts up the coins, shows the
 * time left and then reveals the navigation buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Serialization;

#region Game Manager
public class MainGameController : MonoBehaviour
{
    #region "===== UI Components ===== "

    //Life user interface
    [Header("Top User Interface")]
    [Space(1)]
    public LifeUIController lifeController;
    public CoinUIController coinController;
    public TimerUIController timerController;
    public BulletUIController bulletController;

    //Game game over
    [Header("Game Over")]
    [Space(1)]
    public GameObject gameOverDialog;
    public GameObject txtLevelFailed;
    public GameObject txtLevelCompleted;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;

    public TimerUIController timerGameOverController;
    public CoinUIController coinGameOverController;
    public GameObject homeButton;
    public GameObject replayButoon;
    public GameObject playButton;

    #endregion

    #region "===== Static Variables ===== "

    //Static Variables
    public static bool GameOver;
    public static bool GameCompleted;
    /// <summary>
    /// Set to the most recently awakened controller in Awake; nothing here clears it.
    /// </summary>
    public static MainGameController instance;

    //Main Stat of Player
    private static int iHealthStat = 1;
    /// <summary>
    /// Last health value pushed to the life display; the poll coroutine compares against it so the
    /// UI redraws only when health changes.
    /// </summary>
    private int tempTotalHealthStat = 0;

    /// <summary>
    /// Static, so the coin total keeps its value across scene loads; Awake resets health and
    /// bullets but not this.
    /// </summary>
    private static int iCoinScore = 0;
    private int tempCoinScore = 0;

    private static int iBulletAmount = 0;
    private int tempBulletAmount = 0;

    //Config Stat Value
    [Header("Config Value")]
    [Space(1)]
    private string whenPressQuitScene = "StartGameScene";
    /// <summary>
    /// Becomes true once a result dialog has fully played out, and is exposed through
    /// ShowInterstitialAds.
    /// </summary>
    private static bool bShowInterstitialAds = false;

    #endregion

    #region "===== Game Configuration ===== "

    [Header("Game Configuration")]
    [Space(1)]
    public int healthAmount = 1;
    public int bulletAmount = 1;
    /// <summary>
    /// Seconds left in the level; DecreaseTime counts it down and the result dialog shows what
    /// remains. 80 reads as "01:20".
    /// </summary>
    public int gameTimer = 80;
    /// <summary>
    /// One-shot latches, so Update opens each result dialog only once even though the static flags
    /// stay set on every frame after.
    /// </summary>
    private bool showGameOver = true;
    private bool showGameCompleted = true;
    private int countTimer = 1;

    #endregion

    #region "===== Awake Method ===== "

    /// <summary>
    /// Awake
    /// </summary>
    void Awake()
    {
        instance = this;

        // Statics keep their values across scene loads, so the stats are reloaded from the
        // inspector values on every load.
        iHealthStat = healthAmount;
        iBulletAmount = bulletAmount;

        // The flags are static too; if they were not cleared here, a replayed level would start
        // already over.
        MainGameController.GameOver = false;
        MainGameController.GameCompleted = false;
    }

    #endregion

    #region "===== Start Method ===== "

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        //Display stat to UI
        timerController.SetValue(SecondToClock(gameTimer));
        lifeController.SetValue(iHealthStat.ToString());
        bulletController.SetValue(iBulletAmount.ToString());

        //Start repeat decrease time
        InvokeRepeating("DecreaseTime", 1.0f, 1.0f);

        //Start coroutine update stat
        StartCoroutine(UpdateHealthStatCoroutine(0.5f));
        // Coins and bullets are polled every 0.03 s and health every 0.5 s; each poller stops once
        // GameOver is set, and after that the top UI no longer updates.
        StartCoroutine(UpdateCoinScoreCoroutine(0.03f));
        StartCoroutine(UpdateBulletAmountCoroutine(0.03f));
    }

    #endregion

    #region "===== Update Method ===== "

    /// <summary>
    /// Called every Frames
    /// </summary>
    void Update()
    {
        //Check Game Completed
        if (MainGameController.GameCompleted)
        {
            // GameCompleted is checked first, so if both flags are set the completed dialog wins
            // and the failure dialog never shows.
            if (showGameCompleted == true)
            {
                showGameCompleted = false;
                ShowGameCompleted();
            }
        }
        else
        {
            //Check is game over?
            if (MainGameController.GameOver == true && showGameOver == true)
            {
                showGameOver = false;
                ShowGameOver();
            }
        }
    }

    #endregion
    #region "===== Fixed Update Method ===== "

    /// <summary>
    /// Called 50 frames per second
    /// </summary>
    void FixedUpdate()
    {
    }
    #endregion

    #region "===== Pause Method ===== "

    public void PauseGame()
    {
        // A scale of 0 also freezes the countdown and every WaitForSeconds coroutine here, since
        // both run on scaled time.
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }
    #endregion

    #region "===== Auxiliary Method ===== "
    /// <summary>
    /// Decrease Time = 1Second By Second
    /// </summary>
    private void DecreaseTime()
    {
        // The timer freezes once the game is lost or completed.
        if (MainGameController.GameOver == false && MainGameController.GameCompleted == false)
        {
            //Decrease 1Second
            gameTimer--;
            countTimer++;
            timerController.SetValue(SecondToClock(gameTimer));

            //Check is Game Over by Timer = 0
            if (gameTimer == 0)
            {
                // Setting GameOver ends the three stat pollers at their next pass and lets Update
                // open the failure dialog.
                MainGameController.GameOver = true;
            }

        }
    }

    /// <summary>
    /// Show image and text game over
    /// </summary>
    private void ShowGameOver()
    {
        //Sfx
        AudioMusic.Current.PlayGameOver();

        //Show UI Game Over
        gameOverDialog.SetActive(true);
        txtLevelFailed.SetActive(true);
        txtLevelCompleted.SetActive(false);

        // Passing zero stars skips every star branch, so failure goes straight to counting coins.
        StartCoroutine(ShowStarAndCoin(0));
    }

    /// <summary>
    /// Show image and text game completed
    /// </summary>
    private void ShowGameCompleted()
    {
        //Sfx
        AudioMusic.Current.PlayGameCompleted();

        //Show UI Game Completed
        gameOverDialog.SetActive(true);
        txtLevelFailed.SetActive(false);
        txtLevelCompleted.SetActive(true);

        //Finish
        StartCoroutine(ShowStarAndCoin(3));
    }

    /// <summary>
    /// Calculate Star
    /// </summary>
    /// <param name="starNo"></param>
    /// <returns></returns>
    IEnumerator ShowStarAndCoin(int starNo)
    {
        // Stars appear one at a time, each with its own sound; starNo 3 takes about 1.9 s (0.7 +
        // 0.7 + 0.5) before the shared 0.5 s pause. Values outside 1–3 show no star.
        if (starNo == 1)
        {
            star1.SetActive(true);
            star2.SetActive(false);
            star3.SetActive(false);
            AudioEffect.Current.PlayGood();
            yield return new WaitForSeconds(0.1f);
        }
        else if (starNo == 2)
        {
            star1.SetActive(true);
            AudioEffect.Current.PlayGood();
            yield return new WaitForSeconds(0.7f);
            AudioEffect.Current.PlayGreat();
            star2.SetActive(true);
            star3.SetActive(false);
            yield return new WaitForSeconds(0.7f);
        }
        else if (starNo == 3)
        {
            star1.SetActive(true);
            AudioEffect.Current.PlayGood();
            yield return new WaitForSeconds(0.7f);
            AudioEffect.Current.PlayGreat();
            star2.SetActive(true);
            yield return new WaitForSeconds(0.7f);
            AudioEffect.Current.PlayAmazing();
            star3.SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }

        yield return new WaitForSeconds(0.5f);

        //Show Score
        int _score = iCoinScore;
        // Counting always steps by 1. Below 50 coins each step waits 0.03 s, so 40 coins take
        // about 1.2 s; from 50 to 99 each step waits 0.01 s.
        if (_score > 0)
        {
            int aux = 0;
            int runningAux = 1;
            if (_score < 50)
            {
                aux = 0;
                while (aux < _score)
                {
                    aux += runningAux;
                    coinGameOverController.SetValue(aux.ToString());
                    AudioEffect.Current.PlayCountingScore();
                    yield return new WaitForSeconds(0.03f);
                }
            }
            else if (_score < 100)
            {
                aux = 0;
                while (aux < _score)
                {
                    aux += runningAux;
                    coinGameOverController.SetValue(aux.ToString());
                    AudioEffect.Current.PlayCountingScore();
                    yield return new WaitForSeconds(0.01f);
                }
            }
            else
            {
                aux = 0;
                // From 100 coins up, only the last 60 values are counted. For 250 coins this
                // starts from 190 and displays 191 through 250, so the count stays short however
                // large the score.
                int tempScore = _score - 60;
                while (aux < 60)
                {
                    aux++;
                    coinGameOverController.SetValue((tempScore + aux).ToString());
                    AudioEffect.Current.PlayCountingScore();
                    yield return new WaitForSeconds(0.01f);
                }
            }
        }
        else
        {
            coinGameOverController.SetValue("0");
        }

        yield return new WaitForSeconds(0.3f);
        // Shows the seconds left when the dialog opened; DecreaseTime stopped changing gameTimer
        // once either flag was set.
        timerGameOverController.SetValue(SecondToClock(gameTimer));

        homeButton.SetActive(true);
        replayButoon.SetActive(true);
        playButton.SetActive(true);
		
		yield return new WaitForSeconds(1.2f);

        if (bShowInterstitialAds == false)
        {
            bShowInterstitialAds = true;
        }
    }
    
    /// <summary>
    /// Change Second to Clock
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    string SecondToClock(int second)
    {
        // TimeSpan splits the seconds: 80 gives "01:20" and 3725 gives "01:02:05". Only the
        // two-part form is five characters long, the only length the digit timer accepts.
        System.TimeSpan time = System.TimeSpan.FromSeconds(second);
        string timeText = string.Empty;
        if (time.Hours > 0)
        {
            timeText = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
        }
        else
        {
            timeText = string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
        }

        return timeText;
    }
    #endregion

    #region "===== Game Function Method ===== "

    public void GotoScene(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }

    /// <summary>
    /// Replay game
    /// </summary>
    public void ReplayGame()
    {
        // Reloading the current level index runs Awake again, which resets health, bullets and
        // both flags.
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Back to home
    /// </summary>
    public void QuitGame()
    {
        Application.LoadLevel(whenPressQuitScene);
    }

    #endregion

    #region "===== Player Stat Properties ===== "
    /// <summary>
    /// Main stat of player
    /// </summary>
    public static int TotalHealthStat
    {
        get { return iHealthStat; }
        set
        {
            // Clamped to 0–100 after assignment, so TotalHealthStat-- at 0 stays 0 and callers can
            // test for exactly 0.
            iHealthStat = value;

            //Safe condition
            if (iHealthStat < 0)
            {
                iHealthStat = 0;
            }
            if (iHealthStat > 100)
            {
                iHealthStat = 100;
            }
        }
    }

    /// <summary>
    /// Stat of Coin Score
    /// </summary>
    public static int TotalCoinScore
    {
        get { return iCoinScore; }
        set
        {
            // Clamped to 0–9999; for example, adding 20 to 9990 stores 9999.
            iCoinScore = value;

            //Safe condition
            if (iCoinScore < 0)
            {
                iCoinScore = 0;
            }
            if (iCoinScore > 9999)
            {
                iCoinScore = 9999;
            }
        }
    }

    /// <summary>
    /// Stat of Bullet Amount
    /// </summary>
    public static int TotalBulletAmount
    {
        get { return iBulletAmount; }
        set
        {
            // Clamped to 0–99, so decrementing at 0 stays at 0.
            iBulletAmount = value;

            //Safe condition
            if (iBulletAmount < 0)
            {
                iBulletAmount = 0;
            }
            if (iBulletAmount > 99)
            {
                iBulletAmount = 99;
            }
        }
    }

    /// <summary>
    /// Stat of interstitial ads shown
    /// </summary>
    public static bool ShowInterstitialAds
    {
        get { return bShowInterstitialAds; }
        set
        {
            bShowInterstitialAds = value;
        }
    }
    #endregion

    #region "===== Coroutine Method ===== "
    /// <summary>
    /// Update Health Stat each time(double second)
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator UpdateHealthStatCoroutine(float time)
    {
        // Polling ends for good once GameOver is set. Health reaching 0 is detected here, up to
        // 0.5 s after the hit that caused it.
        while (MainGameController.GameOver == false)
        {
            //Update value
            if (tempTotalHealthStat != TotalHealthStat)
            {
                //Change display number
                lifeController.SetValue(TotalHealthStat.ToString());

                if (TotalHealthStat <= 0)
                {
                    MainGameController.GameOver = true;
                }

                tempTotalHealthStat = TotalHealthStat;
            }

            yield return new WaitForSeconds(time);
        }
    }

    /// <summary>
    /// Update Coin Score each time(double second)
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator UpdateCoinScoreCoroutine(float time)
    {
        while (MainGameController.GameOver == false)
        {
            //Update value
            if (tempCoinScore != TotalCoinScore)
            {
                //Change display number
                coinController.SetValue(TotalCoinScore.ToString());

                tempCoinScore = TotalCoinScore;
            }

            yield return new WaitForSeconds(time);
        }
    }

    /// <summary>
    /// Update Bullet each time(double second)
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator UpdateBulletAmountCoroutine(float time)
    {
        while (MainGameController.GameOver == false)
        {
            //Update value
            if (tempBulletAmount != TotalBulletAmount)
            {
                //Change display number
                bulletController.SetValue(TotalBulletAmount.ToString());

                tempBulletAmount = TotalBulletAmount;
            }

            yield return new WaitForSeconds(time);
        }
    }

    #endregion
}
#endregion
