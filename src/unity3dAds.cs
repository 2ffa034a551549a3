using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Initializes Unity Ads at start and shows the "rewardedVideo" placement on request.
/// </summary>
public class unity3dAds : MonoBehaviour
{
    [SerializeField]
    bool enableTestMode;    // Indicates if Test Mode is enabled.

    string gameId;          // Stores the Game ID.

    [SerializeField]
    string androidGameId = "YOUR_ANDROID_GAME_ID";
    // The Android Game ID assigned by Unity Ads. 
    // Assigned by the inspector using the serialized field.

    [SerializeField]
    string iosGameId = "YOUR_IOS_GAME_ID";
    // The iOS Game ID assigned by Unity Ads. 
    // Assigned by the inspector using the serialized field.

    void Start()
    {
        gameId = Application.platform == RuntimePlatform.IPhonePlayer ? iosGameId : androidGameId;
        // An empty id skips Initialize entirely, so later show calls do nothing.
        if (string.IsNullOrEmpty(gameId))
        {
            // If the Game ID is null or empty, initialization has failed.
            Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
        }
        else if (!Advertisement.isSupported)
        {
            // If the Platform is unsupported by Unity, initialization has failed.
            Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
        }
        else if (Advertisement.isInitialized)
        {
            // Unity Ads is already initialized.  
            Debug.Log("Unity Ads is already initialized.");
        }
        else
        {
            // Otherwise, Unity Ads is not yet initialized.           
            Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, enableTestMode ? "enabled" : "disabled"));
            Advertisement.Initialize(gameId, enableTestMode);
        }
    }

    void OnGUI()
    {
    }
    public void ShowRewardedAd()
    {
        // If the placement is not ready, the call returns without showing anything.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    // Output the result of the ad.
    void HandleShowResult(ShowResult result)
    {
        // Each result is only logged here; nothing in this method changes game state.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
