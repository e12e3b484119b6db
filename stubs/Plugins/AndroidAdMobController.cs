// Stand-in for the Android ad plug-in's AdMob controller (not the ad service): it fetches no ads and
// reaches no network; a requested interstitial counts as loaded one frame later.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
    private readonly Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>>();
    private bool interstitialLoaded;

    public bool IsInited { get; private set; }
    public string InterstisialUnitId { get; private set; }

    public void Init(string adUnitId)
    {
        IsInited = true;
        InterstisialUnitId = adUnitId;
    }

    public void SetInterstisialsUnitID(string adUnitId) => InterstisialUnitId = adUnitId;

    /// <summary>Answers later, never inside the call: the loaded event comes on the next frame.</summary>
    public void LoadInterstitialAd() => StartCoroutine(AnswerLoad());

    private IEnumerator AnswerLoad()
    {
        yield return null;
        interstitialLoaded = true;
        Dispatch("on_interstitial_ad_loaded");
    }

    /// <summary>A loaded ad opens and is used up; with none nothing happens.</summary>
    public void ShowInterstitialAd()
    {
        if (!interstitialLoaded)
            return;
        interstitialLoaded = false;
        Dispatch("on_interstitial_ad_opened");
    }

    public void addEventListener(string eventName, Action handler)
    {
        if (!listeners.ContainsKey(eventName))
            listeners[eventName] = new List<Action>();
        listeners[eventName].Add(handler);
    }

    private void Dispatch(string eventName)
    {
        if (listeners.TryGetValue(eventName, out var handlers))
            foreach (var handler in handlers.ToArray())
                handler();
    }
}
