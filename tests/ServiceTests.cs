/*
 * Runs the ad, share, sign-in and leaderboard paths, steered by environment variables that Launch
 * clears on dispose. ADS_RESULT sets how an ad ends, VUNGLE_AVAILABLE says whether Vungle has an
 * ad, and WECHAT_ACCOUNT and GAMECENTER_PLAYER give the signed-in accounts. Each test checks
 * hearts, coins, the save, the windows shown and the lines logged by the services.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void AFinishedVideoRefillsTheHearts()
	{
		using (Launch game = new Launch("1-0-3-3-0-3"))
		{
			game.Start();
			// Opening the video window from a loss hides the retry panel, and closing it brings
			// the panel back.
			game.Send("Canvas.OpenMovieButtonfromlose");
			Assert.True(game.Shown("moviewindowfromlose"));
			Assert.False(game.Shown("GameoverReset"));
			game.Send("Canvas.CloseMovieButtonfromlose");
			Assert.True(game.Shown("GameoverReset"));
			// A finished ad raises hearts from 3 to 6, closes both video windows and resumes the
			// round as Repeat It, with the clock going on 18 then 17.
			game.Send("Canvas.OpenMovieButton", "wait 2", "Canvas.HitXinAddButtonAds");
			Assert.Equal(6, playlist.xincount);
			Assert.Equal("icon_heart", game.Sprite("xin_5"));
			Assert.False(game.Shown("moviewindow") || game.Shown("moviewindowfromlose"));
			Assert.Equal("Repeat It", game.Text("loseORplease"));
			Assert.Equal("18", game.Text("DaoJiTime"));
			game.Wait(1);
			Assert.Equal("17", game.Text("DaoJiTime"));
		}
	}

	[Fact]
	public void ASkippedAdGivesNothingAndTurnsTheSoundBackOn()
	{
		// Set before the launch so that the ad run in this test ends skipped.
		Environment.SetEnvironmentVariable("ADS_RESULT", "Skipped");
		using (Launch game = new Launch("1-0-3-3-0-3"))
		{
			AudioListener listener = GameObject.Find("Main Camera").GetComponent<AudioListener>();
			// Sound is off while the ad plays and comes back once it ends, even when skipped. A
			// skipped ad grants no heart and no coins, and the save is untouched.
			GameObject.Find("Canvas").SendMessage("HitXinAddButtonAds");
			Assert.False(listener.enabled);
			game.Send("Canvas.HitEvery10Ads");
			Assert.True(listener.enabled);
			Assert.Equal(3, playlist.xincount);
			Assert.Equal("0", game.Text("CoinText"));
			Assert.Equal("1-0-3-3-0-3", game.Save);
		}
	}

	[Fact]
	public void VungleServesWhenUnityAdsIsNotReady()
	{
		using (Launch game = new Launch())
		{
			// With Unity Ads not ready and no Vungle ad, the game only logs that no ad is ready.
			// Once Vungle is available, only Vungle plays.
			Advertisement.isInitialized = false;
			game.Send("Canvas.OpenMovieButton");
			Assert.Contains("广告没有准备好", game.Log);
			Environment.SetEnvironmentVariable("VUNGLE_AVAILABLE", "true");
			game.Send("Canvas.OpenMovieButton", "Canvas.HitXinAddButtonAds");
			Assert.True(game.Shown("moviewindow"));
			Assert.Contains("只有vungle\nVungle: playAd incentivized=True", game.Log);
			Advertisement.isInitialized = true;
			string before = game.Log;
			// With both services ready, one is picked at random, so exactly one of the two play
			// lines appears.
			game.Send("Canvas.HitXinAddButtonAds");
			string after = game.Log.Substring(before.Length);
			Assert.Contains("广告随机", after);
			Assert.NotEqual(after.Contains("Vungle: playAd"), after.Contains("Advertisement: rewardedVideo"));
		}
	}

	[Fact]
	public void AFinishedCoinAdAddsTwoHundredCoinsToLabelAndSave()
	{
		using (Launch game = new Launch())
		{
			// A finished coin ad adds 200 coins, saves them, closes addcoinads and shows the
			// notice for under a second.
			game.Send("Canvas.HitEvery10Ads");
			Assert.False(game.Shown("addcoinads"));
			Assert.Equal("200", game.Text("CoinText"));
			Assert.Equal("1-200-3-3-0-6", game.Save);
			Assert.True(game.Shown("GetFree10Coin_en"));
			Assert.Contains("Sound: useitem", game.Log);
			game.Wait(1);
			Assert.False(game.Shown("GetFree10Coin_en"));
		}
	}

	[Fact]
	public void TheAdComponentShowsARewardedVideo()
	{
		using (Launch game = new Launch())
		{
			Assert.StartsWith("Initialize Unity Ads using Game ID", game.Log);
			game.Send("UnityAds.ShowRewardedAd");
			// The log ends with the finished rewarded video and the success line.
			Assert.EndsWith("Advertisement: rewardedVideo shown, Finished\nThe ad was successfully shown.\n", game.Log);
		}
	}

	[Fact]
	public void AShareToAFriendIsRewardedOnReturnOnce()
	{
		using (Launch game = new Launch("3-0-3-3-0-6"))
		{
			// The share text carries the level, here 3. The 200 coin reward comes when the app
			// regains focus, and only once even though focus returns twice.
			game.Send("Canvas.RunStartButton", "Main Camera.OnShareFriend");
			Assert.Contains("Sound: buttonaudio\nShareSDK: share to WeChat\n  text=听声辨位放烟花！我的闯关数:3  音符战斗力:5", game.Log);
			game.Send("Main Camera.OnApplicationFocus false", "Main Camera.OnApplicationFocus true", "Main Camera.OnApplicationFocus true");
			Assert.Equal("200", game.Text("CoinText"));
			Assert.Equal("3-200-3-3-0-6", game.Save);
		}
	}

	[Fact]
	public void SharesReachMomentsAndWeChat()
	{
		using (Launch game = new Launch())
		{
			// Share, OnShareClick and Capture post to Moments, post text to WeChat and post the
			// screenshot file ending in Shot4Share.png by its path.
			game.Send("Canvas.RunStartButton", "Main Camera.share", "Main Camera.OnShareClick", "Main Camera.Capture");
			Assert.Contains("share to WeChatMoments\n  text=", game.Log);
			Assert.Contains("title=听声辨位放烟花！我的闯关数:1音符战斗力:5不服", game.Log);
			Assert.Contains("share to WeChat\n  text=底分：2", game.Log);
			string shot = Directory.GetFiles(game.Dir, "*Shot4Share.png")[0];
			Assert.Contains("share to WeChat\n  shareType=Image\n  imagePath=" + shot + "\n", game.Log);
		}
	}

	[Fact]
	public void WeChatSignInKeepsTheProfileInOrder()
	{
		// Set before the launch so that the first sign-in finds this account.
		Environment.SetEnvironmentVariable("WECHAT_ACCOUNT", "openid=o1;nickname=Ann;headimgurl=http://img.example/a.png;unionid=u1;province=Zhejiang;city=Hangzhou;sex=2");
		using (Launch game = new Launch())
		{
			string[] profile = { "o1", "Ann", "http://img.example/a.png", "u1", "Zhejiang", "Hangzhou", "2" };
			// The profile is kept in the order openid, nickname, head image, unionid, province,
			// city, sex. A later sign-in with no account only logs, and leaves the stored profile
			// as it was.
			game.Send("Main Camera.OnAuthClick", "wait 0.1");
			Assert.Equal(profile, ShareDemo.UserContent.ToArray());
			Environment.SetEnvironmentVariable("WECHAT_ACCOUNT", null);
			game.Send("Main Camera.OnAuthClick", "wait 0.1");
			Assert.Contains("authorize WeChat: no account", game.Log);
			Assert.Equal(profile, ShareDemo.UserContent.ToArray());
		}
	}

	[Fact]
	public void GameCenterReportsOnlyWhenSignedIn()
	{
		// With no player signed in, both reports and the board listing are dropped. With one, the
		// user info and an entry on each leaderboard appear.
		string[] commands = { "Main Camera.UploadGameCenterScore 120", "Main Camera.UploadGameCenterLevel 4", "Main Camera.ListGameCenterWindow" };
		using (Launch game = new Launch())
		{
			game.Send(commands);
			Assert.False(GameObject.Find("Main Camera").GetComponent<GameCenter>().GameCenterState);
			Assert.DoesNotContain("Leaderboard", game.Log);
		}
		Environment.SetEnvironmentVariable("GAMECENTER_PLAYER", "name=Ann;id=G:1001");
		using (Launch game = new Launch())
		{
			game.Send(commands);
			Assert.Equal("Username: Ann\nUser ID: G:1001\nIsUnderage: False", GameObject.Find("Main Camera").GetComponent<GameCenter>().userInfo);
			Assert.Contains("Leaderboard High_Scores: Ann 120\nLeaderboard Level_Ranking_List: Ann 4\n", game.Log);
		}
	}

	[Fact]
	public void TheNativeMessageHidesTheShareButtons()
	{
		using (Launch game = new Launch())
		{
			// Message 1 shows the share buttons, and message 0 hides all four.
			game.Send("Canvas.receiveiosmessage 1");
			Assert.True(game.Shown("share1") && game.Shown("Canvas/StartIN/MenuButton/fenxiang"));
			game.Send("Canvas.receiveiosmessage 0");
			Assert.False(game.Shown("share1") || game.Shown("share2") || game.Shown("share3") || game.Shown("fenxiang"));
		}
	}
}
