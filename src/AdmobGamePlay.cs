/*
 * Shows one interstitial ad when the round ends. Awake initialises or retargets the shared
 * AndroidAdMobController with adsUnitId and requests a load. Update then polls the static
 * MainGameController.GameOver and GameCompleted flags and, on the first one seen, schedules
 * ShowAds after the matching delay.
 */
using UnityEngine;
public class AdmobGamePlay : MonoBehaviour
{
    [Header("Admob")]
    [Space(1)]
    public string adsUnitId = string.Empty;

    [Header("Game Complete (Delay Time)")]
    [Space(1)]
    public float delayTimeForGameComplete = 4.0f;

    [Space(1)]
    [Header("Game Over (Delay Time)")]
    public float delayTimeForGameOver = 0.1f;

    /// <summary>
    /// This latch stops Update from scheduling a second ad once either end state has been seen. It
    /// is set back to false only in Awake.
    /// </summary>
    private bool showAds;

    void Awake()
    {
        if (adsUnitId.Trim() != string.Empty)
        {
            showAds = false;
            if (SA_Singleton<AndroidAdMobController>.instance.IsInited)
            {
                if (!SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId.Equals(this.adsUnitId))
                    SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(this.adsUnitId);
            }
            else
            {
                SA_Singleton<AndroidAdMobController>.instance.Init(this.adsUnitId);
            }
            LoadInterstitialAd();
        }

    }
    void Start()
    {

    }
    void Update()
    {
        if (adsUnitId.Trim() == string.Empty)
        {
            return;
        }

        if (!showAds)
        {
            // GameOver is tested first, so if both flags are true the game-over delay (0.1 s by
            // default against 4 s) is used.
            if (MainGameController.GameOver)
            {
                showAds = true;
                ShowAdmobInterstitialAds(delayTimeForGameOver);
            }
            else if (MainGameController.GameCompleted)
            {
                showAds = true;
                ShowAdmobInterstitialAds(delayTimeForGameComplete);
            }
        }

    }
    private void ShowAdmobInterstitialAds(float delayTime)
    {
        // Invoke looks ShowAds up by its name, so the two must be renamed together.
        Invoke("ShowAds", delayTime);
    }

    void ShowAds()
    {
        SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
    }
    private void LoadInterstitialAd()
    {
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
    }
}
