/*
 * Keeps trying to start Firebase in a loop. A coroutine started in Start wakes every
 * reconnectAttemptInterval seconds, never less than 5, and calls AttemptConnection when the static
 * firebaseServiceEnabled flag is false; the flag is cleared whenever the device reports no
 * internet. A successful dependency check leads to FetchNewData, which fetches and activates
 * Remote Config and then starts the cross-promo download. The static Log methods forward events to
 * Firebase Analytics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

public class FirebaseManager : MonoBehaviour {
    public static bool firebaseServiceEnabled = false;
    [Range(5, 120)]
    public float reconnectAttemptInterval;

    public bool logDebug;
    public bool logErrors;

    void Start() {
        StartCoroutine(ReattemptConnection());
    }

    private IEnumerator ReattemptConnection() {
        while (true) {
            if (Application.internetReachability == NetworkReachability.NotReachable) { firebaseServiceEnabled = false; }

            if (!firebaseServiceEnabled) { AttemptConnection(); }

            yield return new WaitForSeconds(Mathf.Max(5, reconnectAttemptInterval));
        }
    }
    private void AttemptConnection() {
        // Set before the async check so the next tick does not start a second attempt. The check
        // sets it back to false if it fails, faults or is canceled.
        firebaseServiceEnabled = true;
        // ContinueWith is called without a scheduler, so this continuation can run on a
        // thread-pool thread rather than on Unity's main thread.
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            if (task.IsCanceled || task.IsFaulted) {
                firebaseServiceEnabled = false;
                if (logErrors) { Debug.LogError("Firebase dependency check fail: " + task.Exception); }
                return;
            }
            var dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available) {
                if (logDebug) { Debug.Log("Firebase dependencies functional"); }
                FetchNewData();
            } else {
                if (logErrors) { Debug.LogError(string.Format("Firebase could not resolve dependencies: {0}", dependencyStatus)); }
                firebaseServiceEnabled = false;
            }
        });

        // Logged on every attempt, right after the check starts and without waiting for its
        // result.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventAppOpen);
    }

    private void FetchNewData() {
        var mSettings = Firebase.RemoteConfig.FirebaseRemoteConfig.Settings;
        mSettings.IsDeveloperMode = true;
        Firebase.RemoteConfig.FirebaseRemoteConfig.Settings = mSettings;

        // A zero cache expiration asks for fresh values on every fetch instead of reusing cached
        // ones.
        Task fetchTask = Firebase.RemoteConfig.FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero);
        fetchTask.ContinueWith(task => {
            if (task.IsCanceled || task.IsFaulted) {
                firebaseServiceEnabled = false;
                if (logErrors) { Debug.LogError("Firebase fetch fail"); }
            } else { if (logDebug) { Debug.Log("Firebase fetch success"); } }

            Firebase.RemoteConfig.FirebaseRemoteConfig.ActivateFetched();
            firebaseServiceEnabled = true;
            CrossPromoManager.DownloadCrossPromoAppsData();
        });
    }

    /// LOGGING
    public static void Log(string eventName) {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName);
    }
    /// <summary>
    /// description is passed as the parameter name, and value as that parameter's number.
    /// </summary>
    public static void Log(string eventName, float value, string description) {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName, description, value);
    }
}
