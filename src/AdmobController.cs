/*
 * Sets up one AdMob interstitial unit and shows an ad a fixed delay after each load. Start
 * initialises the shared SA_Singleton<AndroidAdMobController> with adsUnitId, or retargets it if
 * it is already initialised, then requests a load and subscribes to the loaded and opened events.
 * The loaded handler raises a flag that FixedUpdate consumes to start the delayed show coroutine,
 * and the opened handler lowers it.
 */
using UnityEngine;
using System.Collections;
public class AdmobController : MonoBehaviour
{
    [Header("Admob")]
    [Space(1)]
    public string adsUnitId = string.Empty;
    public float delayTime = 1.0f;

    /// <summary>
    /// Set by the loaded event; cleared when the show is scheduled and by the opened event.
    /// </summary>
    private bool IsInterstisialsAdReady;

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        // A blank or whitespace-only id skips setup and loading, but the listeners below are still
        // added.
        if (adsUnitId.Trim() != string.Empty)
        {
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

        SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
        SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
    }

    void FixedUpdate()
    {
        if (IsInterstisialsAdReady)
        {
            // Cleared here so that one coroutine calls ShowInterstitialAd for each loaded ad.
            IsInterstisialsAdReady = false;
            // The coroutine is started by name, so renaming ShowAdmobInterstitialAds breaks this
            // without a compile error.
            StartCoroutine("ShowAdmobInterstitialAds");
        }
    }
    IEnumerator ShowAdmobInterstitialAds()
    {

        // WaitForSeconds uses scaled time, so with the default delayTime of 1 the ad shows about
        // one second after FixedUpdate saw the load.
        yield return new WaitForSeconds(delayTime);
        if (adsUnitId.Trim() != string.Empty)
        {
            SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
        }
    }
    private void LoadInterstitialAd()
    {
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
    }

    void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
    }


    void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;
    }
}
