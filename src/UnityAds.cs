/*
 * Plays the rewarded video placement if the ad service has it ready, calling onSuccess only for a
 * finished view and onFail for any other result or when nothing is ready.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {

    private const string rewardedId = "rewardedVideo";

    public void ShowRewarded(Action onSuccess, Action onFail = null) {
        if (Advertisement.IsReady(rewardedId)) {
            Advertisement.Show(rewardedId, new ShowOptions {
                resultCallback = result => {
                    // Skipped and failed results both go to onFail.
                    if (result == ShowResult.Finished) {
                        if (onSuccess != null)
                            onSuccess.Invoke();
                    }
                    else {
                        if (onFail != null)
                            onFail.Invoke();
                    }
                }
            });
        }
        else {
            if (onFail != null)
                onFail.Invoke();
        }
    }
}
