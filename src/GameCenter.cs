using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameCenter : MonoBehaviour {

	public bool GameCenterState=false;
	public string userInfo;
	void Start () {
		// Sign-in completes asynchronously, so GameCenterState stays false until
		// HandleAuthenticated runs.
		Social.localUser.Authenticate(HandleAuthenticated);
	}
	
	// This function gets called when Authenticate completes
	// Note that if the operation is successful, Social.localUser will contain data from the server. 
	private void HandleAuthenticated(bool success) 
	{
		// A failed sign-in sets the flag back to false.
		GameCenterState=success;
		Debug.Log("*** HandleAuthenticated: success = " + success);
		
		if (success) 
		{
			userInfo = "Username: " + Social.localUser.userName + 
				"\nUser ID: " + Social.localUser.id + 
					"\nIsUnderage: " + Social.localUser.underage;
			
			Debug.Log (userInfo);
		}
	}

	/// <summary>
	/// When not signed in, the score is dropped without retry.
	/// </summary>
	private void UploadGameCenterScore(int ScoreValue)
	{
		if (Social.localUser.authenticated) 
		{
			
			// The board ID must match a leaderboard configured on the platform.
			Social.ReportScore(ScoreValue, "High_Scores", HandleScoreReported);
		}
	}
	private void UploadGameCenterLevel(int LevelValue)
	{
		if (Social.localUser.authenticated) 
		{
			
			// Levels go to a separate leaderboard, reported as a score.
			Social.ReportScore(LevelValue, "Level_Ranking_List", HandleScoreReported);
		}
	}
	public void ListGameCenterWindow()
	{
		// Does nothing unless the player is signed in.
		if (Social.localUser.authenticated) 
		{
			
			Social.ShowLeaderboardUI();
		}
	}
	public void HandleScoreReported(bool success) 
	{
		Debug.Log("*** HandleScoreReported: success = " + success);
	}
	
	// reporting unlocked achievements
	private void HandleProgressReported(bool success) 
	{
		Debug.Log("*** HandleProgressReported: success = " + success);
	}
	
	
	// this function gets called when the LoadFriends call completes
	void HandleFriendsLoaded(bool success)
	{
		Debug.Log("*** HandleFriendsLoaded: success = " + success);
		foreach (IUserProfile friend in Social.localUser.friends)
			Debug.Log("* friend = " + friend);
	}
	
	// this function gets called when the LoadAchievements call completes
	void HandleAchievementsLoaded(IAchievement[] achievements) {
		Debug.Log("* HandleAchievementsLoaded");
		foreach (IAchievement achievement in achievements)
			Debug.Log("* achievement = " + achievement);
	}
	
	// this function gets called when the LoadAchievementDescriptions call completes
	void HandleAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions) {
		Debug.Log("*** HandleAchievementDescriptionsLoaded");
		foreach (IAchievementDescription achievement in achievementDescriptions)
			Debug.Log("* achievementDescription = " + achievement);
	}
}
