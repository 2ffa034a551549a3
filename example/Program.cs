// The engine's part: builds the scenes that the scripts expect, as the editor would, boots the
// game as it boots on a phone and takes typed commands in place of taps and native messages.
using System;
using System.Globalization;
using cn.sharesdk.unity3d;
using cn.sharesdk.unity3d.sdkporter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
	public static void Main()
	{
		Boot();
		string line;
		while (Engine.Running && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Registers the scenes and loads the first one, whose qidong loads SceneOne.
	/// </summary>
	public static void Boot()
	{
		Engine.Scenes["Boot"] = () => new GameObject("qidong").AddComponent<qidong>();
		Engine.Scenes["SceneOne"] = SceneOne;
		SceneManager.LoadScene("Boot");
		Engine.Run(0.25f);
	}

	/// <summary>
	/// "wait seconds", "show", or "object.method [value]"; then one frame.
	/// </summary>
	public static void Run(string command)
	{
		command = command.Trim();
		if (command.StartsWith("wait "))
			Engine.Run(float.Parse(command.Substring(5), CultureInfo.InvariantCulture));
		else if (command == "show")
			Show();
		else if (command.Contains("."))
		{
			string target = command.Substring(0, command.IndexOf('.'));
			string[] call = command.Substring(target.Length + 1).Split(new[] { ' ' }, 2);
			GameObject found = GameObject.Find(target);
			if (found == null)
				Console.WriteLine("No active object named " + target);
			else
				try
				{
					found.SendMessage(call[0], call.Length > 1 ? call[1] : null);
				}
				catch (Exception e)
				{
					Console.WriteLine("Error: " + e.Message);
				}
		}
		else if (command != "")
			Console.WriteLine("Commands: wait <seconds> | show | <object>.<method> [value]");
		Engine.Frame();
	}

	static void Show()
	{
		foreach (GameObject g in Engine.Active())
		{
			if (g.GetComponent<Text>() != null)
				Console.WriteLine("Text " + g.name + ": " + g.GetComponent<Text>().text);
			if (g.GetComponent<Image>() != null)
				Console.WriteLine("Image " + g.name + ": " + g.GetComponent<Image>().sprite?.name);
			if (g.GetComponent<EasyButton>() != null)
				Console.WriteLine("EasyButton " + g.name + ": " + g.GetComponent<EasyButton>().NormalTexture.name);
		}
	}

	static GameObject Obj(string name, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, bool active = true)
	{
		return Obj(name, active).AddComponent<Text>();
	}

	static Image Pic(string name)
	{
		return Obj(name).AddComponent<Image>();
	}

	static AudioSource Sound(string name)
	{
		return Obj(name).AddComponent<AudioSource>();
	}

	/// <summary>
	/// Each object is named after the field that holds it, unless a script finds it by another name.
	/// What the game shows later starts hidden.
	/// </summary>
	static void SceneOne()
	{
		foreach (string note in new[] { "Do", "Ri", "Mi", "Fa", "So" })
		{
			Sound(note);
			Sound(note + "_H");
		}
		foreach (string sound in new[] { "wrongaudio", "winaudio", "Loseaudio", "huanhu", "useitem", "getitem", "userrepeatitem", "ReadyGoAudio", "warning_time" })
			Sound(sound);
		for (int i = 1; i <= 5; i++)
			Pic("xin_" + i).sprite = Resources.Load("icon_heart_dimmed", typeof(Sprite)) as Sprite;
		foreach (string pic in new[] { "Easy", "Hard", "English", "Chinese" })
			Pic(pic);
		Pic("TimePic").transform.localScale = Vector3.one * 0.4049881f;
		Pic("Help").sprite = Resources.Load("btn_cicle_help_red", typeof(Sprite)) as Sprite;
		Pic("Menu").sprite = Resources.Load("btn_cicle_menu_red", typeof(Sprite)) as Sprite;
		Image listen = Pic("RepairdListenPic");
		listen.gameObject.AddComponent<Button>();
		listen.transform.localScale = Vector3.one * 0.4049881f;
		Obj("UnityAds").AddComponent<unity3dAds>();
		GameObject helpers = Obj("Helpers");
		helpers.AddComponent<FreeCoinITween>();
		helpers.AddComponent<RepeadLoad>();
		helpers.AddComponent<TimeLoad>();
		helpers.AddComponent<ManagePlatforms>();

		GameObject camera = Obj("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		playlist play = camera.AddComponent<playlist>();
		camera.AddComponent<ShareSDK>();
		camera.AddComponent<ShareDemo>();
		camera.AddComponent<GameCenter>();
		play.buttonpush = Sound("buttonaudio");
		play.CoinTextValue = Label("CoinText");
		play.loseORplease = Label("loseORplease");
		play.scoreText = Label("scoreText");
		play.DaoJiTime = Label("DaoJiTime");
		play.DaoJiTimeObject = play.DaoJiTime.gameObject;
		play.DaoJiTimeObject.AddComponent<daojishi>().loseORplease = play.loseORplease;
		play.ScoreEveyrTime = Label("ScoreEveyrTime", false).gameObject;
		play.exitbutton = Obj("exitbutton");
		play.ComboObject = Obj("ComboObject", false);
		play.StartPicDir = Obj("StartPicDir", false);
		play.DaoshuPicDir = Obj("DaoshuPicDir", false);
		play.NextPicDir = Obj("NextPicDir", false);
		play.GameoverReset = Obj("GameoverReset", false);
		Label("debug");
		Label("LevelText").gameObject.AddComponent<level>();
		Label("DaoshuText").gameObject.AddComponent<Daoshu>();
		GameObject projectile = Engine.Prefab(Obj("yanhua"));
		projectile.AddComponent<Proyectile_Simple>().play_2 = projectile.AddComponent<AudioSource>();
		GameObject[] cannons = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			cannons[i] = Obj("yanhuapao_" + (i + 1));
			cannons[i].transform.position = new Vector3(i * 2, 0, 0);
			fireyanhua fire = cannons[i].AddComponent<fireyanhua>();
			fire.proyectilePrefab = projectile;
			fire.gunPivot = Obj("gunPivot_" + (i + 1)).transform;
			fire.gunPivot.position = new Vector3(i * 2, 10, 5);
			GameObject button = Obj("p" + (i + 1) + "button");
			Texture2D old = new Texture2D { name = "note_" + (i + 1) };
			button.AddComponent<EasyButton>().NormalTexture = old;
			ButtonTurnSmeilOrKu turn = button.AddComponent<ButtonTurnSmeilOrKu>();
			turn.smeilpic = new Texture2D { name = "smile" };
			turn.kupic = new Texture2D { name = "cry" };
			turn.Oldpic = old;
		}
		play.yanhuapao_1 = cannons[0];
		play.yanhuapao_2 = cannons[1];
		play.yanhuapao_3 = cannons[2];
		play.yanhuapao_4 = cannons[3];
		play.yanhuapao_5 = cannons[4];

		GameObject canvas = Obj("Canvas");
		UiControll ui = canvas.AddComponent<UiControll>();
		language words = canvas.AddComponent<language>();
		toios native = canvas.AddComponent<toios>();
		GameObject parent = canvas;
		foreach (string child in new[] { "StartIN", "MenuButton", "fenxiang" })
		{
			GameObject g = Obj(child);
			g.transform.parent = parent.transform;
			parent = g;
		}
		native.share1 = Obj("share1");
		native.share2 = Obj("share2");
		native.share3 = Obj("share3");
		ui.helpContentEN = Obj("helpContentEN", false);
		ui.helpContentCN = Obj("helpContentCN", false);
		ui.moviewindow = Obj("moviewindow", false);
		ui.moviewindowfromlose = Obj("moviewindowfromlose", false);
		ui.shopwindow = Obj("shopwindow", false);
		ui.CaremaObject = camera;
		ui.repeatcount = Label("RepaiirdTime");
		ui.repeatcount.transform.localScale = Vector3.one * 2.469207f;
		ui.scoreObject = play.scoreText.gameObject;
		ui.timeCount = Label("TimeCount");
		ui.timeCount.transform.localScale = Vector3.one * 2.469207f;
		ui.loseORplease = play.loseORplease;
		ui.mission = Label("mission");
		ui.DaoJiTimeObject = play.DaoJiTimeObject;
		ui.GameoverReset = play.GameoverReset;
		ui.CoinTextValue = play.CoinTextValue;
		ui.MenuWindow = Obj("MenuWindow");
		ui.MenuWindow.transform.position = new Vector3(500, 0, 0);
		ui.startButtonFirdtInGame = Obj("startButtonFirdtInGame");
		ui.addcoinads = Obj("addcoinads");
		ui.GetFree10Coin_en = Obj("GetFree10Coin_en", false);
		ui.GetFree10Coin_cn = Obj("GetFree10Coin_cn", false);
		words.clockTime = Label("clockTime");
		words.RepeatText = Label("RepeatText");
		words.GameStartButton = Label("GameStartButton");
		words.clicktobuy = Label("clicktobuy");
		words.clicktobuyfromlose = Label("clicktobuyfromlose");
		words.clicktobuyforshop = Label("clicktobuyforshop");
		words.buycoin = Label("buycoin");
		words.easytext = Label("easytext");
		words.hardtext = Label("hardtext");
		words.englishtext = Label("englishtext");
		words.chinesetext = Label("chinesetext");
		words.backtolevel1 = Label("backtolevel1");
		words.GetFreeCoinText = Label("GetFreeCoinText");
		words.RangkingText = Label("RangkingText");
	}
}
