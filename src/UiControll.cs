/*
 * Runs the scene's UI. It keeps the difficulty and language flags in a two-field settings file and
 * redraws the option checkboxes and item counts every frame. It also handles taps for help, menu,
 * shop, item use, item buys and ad rewards. Coins, items and hearts live in static playlist
 * fields. After each change this class sends a six-field dash-joined record to the Main Camera
 * object's "savefile" handler. Rewarded videos from Unity Ads or Vungle grant coins or refill
 * hearts, and the countdown object is restarted by message after a heart reward.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class UiControll : MonoBehaviour
{
	public GameObject helpContentEN;
	public GameObject helpContentCN;
	public GameObject moviewindow;
	public GameObject moviewindowfromlose;
	public GameObject shopwindow;
	public GameObject CaremaObject;
	public Text repeatcount;
	public GameObject scoreObject;
	public Text timeCount;
	public Text loseORplease;
	private static UiControll myslf;
	public Text mission;
	public GameObject DaoJiTimeObject;
	public GameObject GameoverReset;
	public Text CoinTextValue;
	public GameObject MenuWindow;
	public GameObject startButtonFirdtInGame;
	//menu里面
	public static bool GameHardOrEasy;
	/// <summary>
	/// True means Chinese, false English; with GameHardOrEasy (true means hard) it forms the pair
	/// stored in the settings file, and as statics the pair is shared across instances and kept
	/// through scene loads.
	/// </summary>
	public static bool GameChineseOrEnglish;
	public GameObject addcoinads;
	public GameObject GetFree10Coin_en;
	public GameObject GetFree10Coin_cn;
	private float timelost;
	private bool menuopen;
	private bool helpopen;
	private bool mayplayaddcoinads = true;
	// Coins that a time or repeat buy has checked and its back* callback has not charged yet.
	private int pendingcharge;
	//UnityAds
	[SerializeField]
	bool enableTestMode;
	[SerializeField]
	string androidGameId ="YOUR_ANDROID_GAME_ID";
	[SerializeField]
	string iosGameId ="YOUR_IOS_GAME_ID";

	/// <summary>
	/// Picked in Start: the iOS id on iPhone, the Android id on every other platform.
	/// </summary>
	string gameId;
	/// <summary>
	/// The settings file holds one line, "difficulty-language", as two digits; for example "1-0"
	/// means hard and English.
	/// </summary>
	private string fileName="Setting.txt";
	/// <summary>
	/// On Android the folder is persistentDataPath plus a slash. On iOS it is the parent of
	/// persistentDataPath with "/Documents/" appended, so "/x/y" becomes "/x/Documents/". Elsewhere
	/// it is the project's Resources/GameData folder.
	/// </summary>
	public string JsonPath{
		get{
			string pathStr = null;
			pathStr = Application.dataPath + "/Resources/GameData/";
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				pathStr = Application.persistentDataPath;
				pathStr=pathStr.Substring(0,pathStr.LastIndexOf('/'))+"/Documents/";
			} else if (Application.platform == RuntimePlatform.Android) {
				pathStr = Application.persistentDataPath + "/";
			} 

			return pathStr;
		}
	}
	System.Collections.IEnumerator InstanceText(string fileName)
	{
		string path  = "file://"+JsonPath+fileName;
		WWW wwwText = new WWW(path);
		yield return wwwText;
		var newtext=wwwText.text.Split ('-');
		if (int.Parse(newtext[0])==1) {
			GameHardOrEasy=true;
		}
		else {
			GameHardOrEasy=false;
		}
		if (int.Parse(newtext[1])==1) {
			GameChineseOrEnglish=true;
		}
		else {
			GameChineseOrEnglish=false;
		}
	}

	void Start ()
	{
		// A missing settings file is created holding "0-0", so a first run starts easy and
		// English. An existing file is read by the coroutine, which finishes a frame or more
		// later, so the flags keep their current values until then.
		string filepath =JsonPath+"//"+ fileName;
		StreamWriter sw;
		FileInfo t = new FileInfo(filepath);
		if (!t.Exists) {
			GameHardOrEasy = false;
			GameChineseOrEnglish = false;
			sw = t.CreateText();
			sw.WriteLine("0-0");
			sw.Close();
			sw.Dispose();

		}
		else {
			StartCoroutine(InstanceText("Setting.txt"));
		}

		// Set game ID for Unity Ads.
		gameId = Application.platform == RuntimePlatform.IPhonePlayer ? iosGameId : androidGameId;

		// Validate game ID.
		if (string.IsNullOrEmpty (gameId)) {
			Debug.LogError ("Failed to initialize Unity Ads. Game ID is null or empty.");
			return;
		}

		// If the current platform is not supported, log warning and return.
		if (!Advertisement.isSupported) {
			Debug.LogWarning ("Unable to initialize Unity Ads. Platform not supported.");
			return;
		}

		// If Unity Ads is already initialized, log warning and return.
		if (Advertisement.isInitialized) {
			Debug.Log ("Unity Ads is already initialized.");
			return;
		}

		// Initialize Unity Ads.
		Debug.Log (string.Format ("Initialize Unity Ads using Game ID {0} with Test Mode {1}.",
			gameId,
			enableTestMode ? "enabled" : "disabled"));
		// Reached only when an id is set, the platform is supported and ads are not yet
		// initialized. The early returns above skip only ad setup, since the settings work is
		// already done.
		Advertisement.Initialize (gameId, enableTestMode);
	}

	void Update ()
	{
		// Each frame the four option buttons are found by name and given the on or off checkbox
		// sprite. This keeps the menu matching the flags, including right after the settings
		// coroutine sets them.
		if (!GameHardOrEasy) {
			GameObject.Find ("Easy").GetComponent<Image> ().sprite = Resources.Load ("btn_check_01_on", typeof(Sprite)) as Sprite;
			GameObject.Find ("Hard").GetComponent<Image> ().sprite = Resources.Load ("btn_check_01_off", typeof(Sprite)) as Sprite;
		} else {
			GameObject.Find ("Hard").GetComponent<Image> ().sprite = Resources.Load ("btn_check_01_on", typeof(Sprite)) as Sprite;
			GameObject.Find ("Easy").GetComponent<Image> ().sprite = Resources.Load ("btn_check_01_off", typeof(Sprite)) as Sprite;
		}
		if (!GameChineseOrEnglish) {
			
			GameObject.Find ("English").GetComponent<Image> ().sprite = Resources.Load ("btn_check_01_on", typeof(Sprite)) as Sprite;
			GameObject.Find ("Chinese").GetComponent<Image> ().sprite = Resources.Load ("btn_check_01_off", typeof(Sprite)) as Sprite;
		} else {
			GameObject.Find ("Chinese").GetComponent<Image> ().sprite = Resources.Load ("btn_check_01_on", typeof(Sprite)) as Sprite;
			GameObject.Find ("English").GetComponent<Image> ().sprite = Resources.Load ("btn_check_01_off", typeof(Sprite)) as Sprite;
		}

		//界面数据刷新
		repeatcount.text = "x" + playlist.repeatbecount;
		timeCount.text = "x" + playlist.timeBecount;
		// Three counts follow the localized label; playlist values 5, 3 and 2 show as "<label>:
		// 5/3/2".
		mission.text = language.MissionTextValue+": "+playlist.missioncount+"/"+playlist.missioncountright+"/"+playlist.missioncountwrong;
	}

	public void HitEvery10Ads ()
	{
		// Hides the free-coin button and shows the add-coin ad only if it is ready; the reward
		// arrives later through HandleShowResultaddcoin.
		addcoinads.SetActive (false);
		ShowOptions gameObject1 = new ShowOptions();
		gameObject1.resultCallback = HandleShowResult;
		if (Advertisement.IsReady ("addcoin")) {
			Showaddcoin ();

		} 
		// Unity stops a GameObject's coroutines when it is deactivated, so switching the countdown
		// object off and on ends any running countdown. The shown value then stays put until
		// begaindaojishi is sent again.
		DaoJiTimeObject.SetActive (false);		
		DaoJiTimeObject.SetActive (true);
	}


	public void Showaddcoin ()
	{
		if (Advertisement.IsReady ("addcoin")) {
			var options = new ShowOptions { resultCallback = HandleShowResultaddcoin };
			Advertisement.Show ("addcoin", options);
			// The scene's audio listener is muted while the ad plays; the result handler turns it
			// back on whatever the result.
			GameObject.Find ("Main Camera").GetComponent<AudioListener> ().enabled = false;
		}
	}

	void HandleShowResultaddcoin (ShowResult result)
	{
		GameObject.Find ("Main Camera").GetComponent<AudioListener> ().enabled = true;
		// Only a finished ad pays out; skipped and failed ads only log.
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			addcoinOK ();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// The saved total and the label both grow by 200.
	/// </summary>
	public void addcoinOK ()
	{
		Debug.Log ("111111111111111");
		mayplayaddcoinads = false; 
		playlist.Coincount += 200;
		// The label is parsed and raised on its own, so it must hold an integer; "150" becomes
		// "350".
		CoinTextValue.text = (int.Parse (CoinTextValue.text) + 200).ToString ();
		saveallchange ();
		if (GameChineseOrEnglish) {
			GetFree10Coin_cn.SetActive (true);
		} else {
			GetFree10Coin_en.SetActive (true);
		}
		// The banner for the current language hides after one second through closeGetFreeCoin.
		Invoke ("closeGetFreeCoin", 1f);
		GameObject.Find ("useitem").GetComponent<AudioSource> ().Play ();

	}

	void closeGetFreeCoin ()
	{
		if (GameChineseOrEnglish) {
			GetFree10Coin_cn.SetActive (false);
		} else {
			GetFree10Coin_en.SetActive (false);
		}
	}

	public void CleanAllSave ()
	{
		// Writes the six-field save with 1 in the first field, where saveallchange writes
		// playlist.Level. Coins, items, score and hearts are kept, then SceneOne is reloaded.
		string savemessage = "1-" + playlist.Coincount + "-" + playlist.repeatbecount + "-" + playlist.timeBecount + "-" + playlist.scoreTextsave + "-" + playlist.xincount;
		GameObject.Find ("Main Camera").SendMessage ("savefile", savemessage);
		SceneManager.LoadScene("SceneOne");
	}

	public void openhelpwindow ()
	{
		// The first tap turns the button green and opens the help page for the current language.
		// The next tap turns it red and hides both pages.
		if (!helpopen) {
			GameObject.Find ("Help").GetComponent<Image> ().sprite = Resources.Load ("btn_cicle_help_green", typeof(Sprite)) as Sprite;
			helpopen = true;
			if(GameChineseOrEnglish){
				helpContentCN.SetActive (true);
			}
			else{
				helpContentEN.SetActive (true);
			}
		} else {
			GameObject.Find ("Help").GetComponent<Image> ().sprite = Resources.Load ("btn_cicle_help_red", typeof(Sprite)) as Sprite;
			helpopen = false;
			helpContentCN.SetActive (false);
			helpContentEN.SetActive (false);
		}

	}

	public void openmenuwindow ()
	{
			// Slides the menu panel with iTween, to x 0 when opening and to x 500 when closing,
			// flipping menuopen and the button sprite on each tap.
			if (!menuopen) {
				GameObject.Find ("Menu").GetComponent<Image> ().sprite = Resources.Load ("btn_cicle_menu_green", typeof(Sprite)) as Sprite;
				Hashtable hashmove = new Hashtable ();
				hashmove.Add ("easeType", iTween.EaseType.spring);
				hashmove.Add ("speed", 800f);
				hashmove.Add ("time", 1f);
				hashmove.Add ("delay", 0);
				hashmove.Add ("loopType", "none");
				hashmove.Add ("x", 0);
				menuopen = true;
			    iTween.MoveTo (MenuWindow, hashmove);
			} else {
				GameObject.Find ("Menu").GetComponent<Image> ().sprite = Resources.Load ("btn_cicle_menu_red", typeof(Sprite)) as Sprite;
				Hashtable hashmove = new Hashtable ();
				hashmove.Add ("easeType", iTween.EaseType.spring);
				hashmove.Add ("speed", 500f);
				hashmove.Add ("time", 1f);
				hashmove.Add ("delay", 0);
				hashmove.Add ("loopType", "none");
				hashmove.Add ("x", 500);
				menuopen = false;
				iTween.MoveTo (MenuWindow, hashmove);
			}
	}

	public void RunStartButton ()
	{
		// Tells the Main Camera object to start the game and hides the first-time start button.
		GameObject.Find ("Main Camera").SendMessage ("startgame");
		startButtonFirdtInGame.SetActive (false);
		Debug.Log ("开始游戏");
	}

	public void turnEasy ()
	{
		// Each turn* method sets one flag and writes both flags as "difficulty-language"; turnEasy
		// while Chinese is on writes "0-1".
		GameHardOrEasy = false; 
		string savemessage;
		if (GameChineseOrEnglish) {
			savemessage = "0-1";
		} else {
			savemessage = "0-0";
		}
		savefile (savemessage);
	}

	public void turnHard ()
	{
		GameHardOrEasy = true;
		string savemessage;
		if (GameChineseOrEnglish) {
			savemessage = "1-1";
		} else {
			savemessage = "1-0";
		}
		savefile (savemessage);
	}

	public void turnEnglish ()
	{
		GameChineseOrEnglish = false;
		Debug.Log (GameChineseOrEnglish);

		string savemessage;
		if (GameHardOrEasy) {
			savemessage = "1-0";
		} else {
			savemessage = "0-0";
		}
		savefile (savemessage);
	}

	public void turnChinese ()
	{
		GameChineseOrEnglish = true;
		Debug.Log (GameChineseOrEnglish);

		string savemessage;
		if (GameHardOrEasy) {
			savemessage = "1-1";
		} else {
			savemessage = "0-1";
		}
		savefile (savemessage);
	}

	/// <summary>
	/// CreateText makes the file or truncates an existing one, so afterwards the file holds just
	/// this line.
	/// </summary>
	void savefile (string savemessage)
	{ 
		string filepath =JsonPath+"//"+ fileName;
		StreamWriter sw;
		FileInfo t = new FileInfo (filepath);
		if (!t.Exists) {
			sw = t.CreateText ();	
		} else {
			sw = t.CreateText ();
		}
		sw.WriteLine (savemessage);
		sw.Close ();
		sw.Dispose();
	}
	 
	void saveallchange ()
	{
		// The record is Level-coins-repeat items-time items-score-hearts, such as
		// "3-450-2-1-<score>-5"; the Main Camera object does the actual writing.
		string savemessage = "" + playlist.Level + "-" + playlist.Coincount + "-" + playlist.repeatbecount + "-" + playlist.timeBecount + "-" + playlist.scoreTextsave + "-" + playlist.xincount;
		GameObject.Find ("Main Camera").SendMessage ("savefile", savemessage);
	}

	//点击时间+按钮意味着要是游戏没结束，要加时间，有了时间加时间，没时间展示商店
	public void HitTimeAddButton ()
	{
		// Acts only while playing. A time item is spent and the camera object told to add time,
		// or, with no items left, the shop opens.
		if (playlist.IsPlaying) {
			if (playlist.timeBecount > 0) {
				playlist.timeBecount--;
				CaremaObject.SendMessage ("addtime");
				saveallchange ();
			} else {
				shopwindow.SetActive (true);
			}
		} else {
			Debug.Log ("游戏不在进行中");
		}
	}

	//打开商店
	public void OpenShopButton ()
	{
		shopwindow.SetActive (true);
	}

	//关闭商店
	public void CloseShopButton ()
	{
		shopwindow.SetActive (false);
		
	}
	//打开看视频商店
	public void OpenMovieButton ()
	{
			// The watch-video window opens if either ad network has a video ready; Vungle's
			// availability is compared as the text "True".
			if (Advertisement.IsReady ("rewardedVideo") || Vungle.isAdvertAvailable ().ToString () == "True") {
				moviewindow.SetActive (true);
			} else {
				Debug.Log ("广告没有准备好");
			}
	}
	//关闭看视频商店
	public void CloseMovieButton ()
	{
		moviewindow.SetActive (false);
	}

	//打开游戏失败商店
	public void OpenMovieButtonfromlose ()
	{
		// Opens the video offer after a loss and hides the game-over reset panel;
		// CloseMovieButtonfromlose brings that panel back.
		if (Advertisement.IsReady ("rewardedVideo") || Vungle.isAdvertAvailable ().ToString () == "True") {
			moviewindowfromlose.SetActive (true);
			GameoverReset.SetActive (false);
		} else {
			Debug.Log ("广告没有准备好");
		}
	}

	//关闭游戏失败商店
	public void CloseMovieButtonfromlose ()
	{
		moviewindowfromlose.SetActive (false); 
		GameoverReset.SetActive (true);
	}

	//购买生命
	public void buyxincount ()
	{
		// Needs 200 coins or more; the label text, less the charges still pending, is the balance
		// that gets checked, and must parse as an integer.
		if (int.Parse (CoinTextValue.text) - pendingcharge > 199) {
		// Unlike the time and repeat buys, this one charges the label and the total at once, then
		// refills hearts through HitAddXin.
		CoinTextValue.text = (int.Parse (CoinTextValue.text) - 200).ToString ();
			playlist.Coincount -= 200;
			saveallchange ();
			HitAddXin();
		}
	}

	//购买时间
	public void buytimecount ()
	{
		// The time and repeat buys only check the balance here and hold the 200 coins as pending;
		// the charge, the item and the save happen 0.4 s later in the back* callbacks.
		if (int.Parse (CoinTextValue.text) - pendingcharge > 199) {
			iTween.ScaleTo (GameObject.Find ("TimePic").gameObject, iTween.Hash (
				"scale", new Vector3 (0.6f,0.6f,0.6f), 
				"time", 0.5f,
				"delay", 0.1f,
				"easetype", iTween.EaseType.spring));
			iTween.ScaleTo (GameObject.Find ("TimeCount").gameObject, iTween.Hash (
				"scale", new Vector3 (3,3,3), 
				"time", 0.5f,
				"delay", 0.1f,
				"easetype", iTween.EaseType.spring));
			GameObject.Find ("getitem").GetComponent<AudioSource> ().Play ();
			// With the label at 350, a first tap passes (350 - 0 > 199) and holds 200. A second
			// tap within 0.4 s sees 350 - 200 = 150 and is refused.
			pendingcharge += 200;
			Invoke ("backvaluetimepic", 0.4f);
		}
	}

	//购买回放
	public void buyrepeatcount ()
	{
		if (int.Parse (CoinTextValue.text) - pendingcharge > 199) {
			
			iTween.ScaleTo (GameObject.Find ("RepairdListenPic").gameObject, iTween.Hash (
				"scale", new Vector3 (0.6f,0.6f,0.6f), 
				"time", 0.5f,
				"delay", 0.1f,
				"easetype", iTween.EaseType.spring));
			iTween.ScaleTo (GameObject.Find ("RepaiirdTime").gameObject, iTween.Hash (
				"scale", new Vector3 (3,3,3), 
				"time", 0.5f,
				"delay", 0.1f,
				"easetype", iTween.EaseType.spring));
			GameObject.Find ("getitem").GetComponent<AudioSource> ().Play ();
			pendingcharge += 200;
			Invoke ("backvaluerepeatpic", 0.4f);
		}
	}

	/// <summary>
	/// Runs 0.4 s after a time buy. It adds the item and eases the enlarged icons back to their
	/// resting scale. It then takes the 200 coins off the label and the total, releases the hold
	/// and saves.
	/// </summary>
	void backvaluetimepic ()
	{
		playlist.timeBecount ++;
		iTween.ScaleTo (GameObject.Find ("TimePic").gameObject, iTween.Hash (
			"scale", new Vector3 (0.4049881f,0.4049881f,0.4049881f), 
			"time", 0.5f,
			"delay", 0.1f,
			"easetype", iTween.EaseType.spring));
		iTween.ScaleTo (GameObject.Find ("TimeCount").gameObject, iTween.Hash (
			"scale", new Vector3 (2.469207f,2.469207f,2.469207f), 
			"time", 0.5f,
			"delay", 0.1f,
			"easetype", iTween.EaseType.spring));
		CoinTextValue.text = (int.Parse (CoinTextValue.text) - 200).ToString ();
		pendingcharge -= 200;
		playlist.Coincount -= 200;
		saveallchange ();
	}

	/// <summary>
	/// Same as backvaluetimepic but for the repeat item and its icons.
	/// </summary>
	void backvaluerepeatpic ()
	{
		playlist.repeatbecount ++;
		iTween.ScaleTo (GameObject.Find ("RepairdListenPic").gameObject, iTween.Hash (
			"scale", new Vector3 (0.4049881f,0.4049881f,0.4049881f), 
			"time", 0.5f,
			"delay", 0.1f,
			"easetype", iTween.EaseType.spring));
		iTween.ScaleTo (GameObject.Find ("RepaiirdTime").gameObject, iTween.Hash (
			"scale", new Vector3 (2.469207f,2.469207f,2.469207f), 
			"time", 0.5f,
			"delay", 0.1f,
			"easetype", iTween.EaseType.spring));
		CoinTextValue.text = (int.Parse (CoinTextValue.text) - 200).ToString ();
		pendingcharge -= 200;
		playlist.Coincount -= 200;
		saveallchange ();
	}

	//金币增加成功
	public void addcoinSucess ()
	{
		// Adds 100 coins to both the total and the label, saves, then pops the coin text from
		// double size back to normal.
		playlist.Coincount += 100;
		CoinTextValue.text = (int.Parse (CoinTextValue.text) + 100).ToString ();
		saveallchange ();
		GameObject.Find ("CoinText").transform.localScale = Vector3.one * 2;
		iTween.ScaleTo (GameObject.Find ("CoinText").gameObject, iTween.Hash (
            "scale", new Vector3 (1f,1f,1f),
            "time", 0.5f,
            "delay", 0.1f,
            "easetype", iTween.EaseType.spring));
		GameObject.Find ("getitem").GetComponent<AudioSource> ().Play ();
		Debug.Log ("充值成功");
	}
	//金币增加失败
	public void addcoinFaid ()
	{
		Debug.Log ("充值失败");
	}


	//视频广告的额外奖励

	//点击看视频广告
	public void HitXinAddButtonAds ()
	{
		ShowOptions gameObject1 = new ShowOptions ();
			gameObject1.resultCallback = HandleShowResult;
		if (Advertisement.IsReady ("rewardedVideo")) {
			if (Vungle.isAdvertAvailable ().ToString () == "True") {

				// When both networks are ready, a random 0–7 picks one: 4–7 show the Unity ad and
				// 0–3 the Vungle ad, an even split. When only Vungle's check fails, Unity Ads
				// plays. When Unity Ads is not ready, Vungle is asked to play without checking.
				int i = UnityEngine.Random.Range (0, 8);
				Debug.Log ("广告随机" + i);
				if (i > 3) {
					ShowRewardedAd ();
				} else {
					Vungle.playAd (true, string.Empty, 6);

					Vungle.setSoundEnabled (false);
				}
			} else {
				Debug.Log ("只有ADS");

				ShowRewardedAd ();
			}
		} else {
			Debug.Log ("只有vungle");

			Vungle.playAd (true, string.Empty, 6);

			Vungle.setSoundEnabled (false);
		} 
		// Restarts the countdown object the same way as HitEvery10Ads, ending any countdown in
		// progress.
		DaoJiTimeObject.SetActive (false);		
		DaoJiTimeObject.SetActive (true);
			

	}

	public void ShowRewardedAd ()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
			GameObject.Find ("Main Camera").GetComponent<AudioListener> ().enabled = false;
		}
	}

	void HandleShowResult (ShowResult result)
	{
		GameObject.Find ("Main Camera").GetComponent<AudioListener> ().enabled = true;
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			ClassBackOK ();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}



	/// <summary>
	/// Reward for a finished rewarded video. It refills hearts, sets the status text, closes both
	/// video windows, and has the countdown object count down again from its shown value.
	/// </summary>
	public void ClassBackOK ()
	{
		HitAddXin ();//添加生命值
		loseORplease.text ="Repeat It";
		CloseMovieButton ();
		CloseMovieButtonfromlose ();
		DaoJiTimeObject.SendMessage ("begaindaojishi");
	}




	//点击按钮意味着要是游戏没结束，要重复播放，有了回放要显示,无回放展示商店
	public void HitRepeatButton ()
	{
		// Same pattern as the time button, spending a repeat item and sending "repeat" to the
		// camera object's Begain.
		if (playlist.IsPlaying) {
			if (playlist.repeatbecount > 0) {
				playlist.repeatbecount--;
				CaremaObject.SendMessage ("Begain", "repeat");
				saveallchange ();
			} else {
				shopwindow.SetActive (true);
			}
		} else {
			Debug.Log ("游戏不在进行中");
		}
	}

	//点击按钮意味着要是游戏没结束，要继续播放，不消耗
	public void HitNext ()
	{
		// Moves on without spending any item.
		CaremaObject.SendMessage ("Begain", "next");
	}

	//游戏失败再来一次
	public void GameoverRepeat ()
	{
		// A retry needs more than one heart; otherwise the shop opens.
		if (playlist.xincount>1) {
			CaremaObject.SendMessage ("Begain", "GameoverRepeat");
		} else {
			OpenShopButton ();
		}
	}


	//回复生命
	public void HitAddXin ()
	{

		// Hearts are set to 6 and the loop runs i from 1 to 5, lighting icons xin_1 to xin_5 and
		// scaling each from half size to full. The sound, the save and the savefile message run
		// inside the loop, once per icon.
		playlist.xincount = 6;
			for (int i = 1; i < playlist.xincount; i++) {
				GameObject.Find ("xin_" + i).GetComponent<Image> ().sprite = Resources.Load ("icon_heart", typeof(Sprite)) as Sprite;
				GameObject.Find ("xin_" + i).transform.localScale = Vector3.one * 0.5f;
				iTween.ScaleTo (GameObject.Find ("xin_" + i).gameObject, iTween.Hash (
					"scale", Vector3.one,
					"time", 0.5f,
					"delay", 0.1f,
					"easetype", iTween.EaseType.spring));
			GameObject.Find ("getitem").GetComponent<AudioSource> ().Play ();
			// Same six fields in the same order as saveallchange builds.
			string savemessage = "" + playlist.Level + "-" + playlist.Coincount + "-" + playlist.repeatbecount + "-" + playlist.timeBecount + "-" + playlist.scoreTextsave + "-" + playlist.xincount;
			saveallchange ();
			GameObject.Find ("Main Camera").SendMessage ("savefile", savemessage);
		}
	}
}
