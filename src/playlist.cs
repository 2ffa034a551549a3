/*
 * Runs a note-memory round: it plays a random sequence of Do, Ri, Mi, Fa and So sounds, then
 * checks the player's note-button presses against that sequence, awarding score and coins and
 * driving the win, lose and retry screens. Progress is six dash-separated integers (level, coins,
 * repeat count, time count, score, hearts) in a text file. Start creates that file with defaults
 * or reads it back through the InstanceText coroutine, and savefile rewrites it after a level-up
 * and after each scoring press. Begain builds or reuses the sequence in pu and pus, starts
 * playback, and schedules the countdown pictures and CloseStart with Invoke. Once CloseStart sets
 * IsPlaying, each note method compares a press with pus at the position given by
 * buttonlistnew.Count, and Update moves on when that count reaches the sequence length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

public class playlist : MonoBehaviour {
	public AudioSource buttonpush;
	string pu;
	/// <summary>
	/// Notes generated for the current round, in play order.
	/// </summary>
	List<string> buttonlist = new List<string>();
	/// <summary>
	/// Notes the player has pressed this round, in order; its Count is the index in pus of the next
	/// expected note.
	/// </summary>
	List<string> buttonlistnew = new List<string>();
	/// <summary>
	/// pu split on '-', giving the note names that are played and then matched against presses.
	/// </summary>
	string[] pus;

	public static int missioncount=0;
	/// <summary>
	/// Each name is also the name of a scene object whose AudioSource plays that note; hard mode
	/// adds the suffix "_H".
	/// </summary>
	string[] LastNameList ={ "Do", "Ri", "Mi", "Fa", "So"};//随机数列表
	public static int missioncountright;
	public static int missioncountwrong;
	//新增被允许的失败次数
	public static int repeatbecount;
	//新增被允许的失败次数
	public static int timeBecount;
	//金币数
	public static int Coincount;
	public Text CoinTextValue;

	/// <summary>
	/// Heart value, saved as the sixth field. startgame lights images xin_1 to xin_(xincount-1), so
	/// the value 6 shows five hearts.
	/// </summary>
	public static int xincount;
	public Text loseORplease;
	public GameObject exitbutton;
	//烟花炮JC爆炸
	public GameObject yanhuapao_1;
	public GameObject yanhuapao_2;
	public GameObject yanhuapao_3;
	public GameObject yanhuapao_4;
	public GameObject yanhuapao_5;
	public static int scoreTextsave;
	public Text scoreText;

	public Text DaoJiTime;
	public GameObject DaoJiTimeObject;
	public GameObject ScoreEveyrTime;
	public GameObject ComboObject;
	private string qvalue;
	private float timelost;
	private int ComboGetCoin;
	public GameObject StartPicDir;
	public GameObject DaoshuPicDir;
	public static bool IsPlaying;
	public static bool IsGameOver;
	public static int Level;
	int ScroeMore;
	private int HitCount;

	public GameObject NextPicDir;
	public GameObject GameoverReset;
	private int levelhearcount;
	/// <summary>
	/// Mobile players use persistentDataPath, and every other platform uses Resources/GameData
	/// under dataPath; each result ends in '/'.
	/// </summary>
	public string JsonPath {
		get {
			string path = null;
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				path = Application.persistentDataPath + "/";
			}
			else if (Application.platform == RuntimePlatform.Android) {
				path = Application.persistentDataPath + "/";
			} else  {
				path = Application.dataPath + "/Resources/GameData/";
			}
			return path;
		}
	}
	private string fileName = "MyText.txt";
	private int nowIsNextOrReset;
	string lastpu ;
	private IEnumerator InstanceText(string fileName)
	{
		string path = "file://" + JsonPath + fileName;
		WWW wwwText = new WWW(path);          
		yield return wwwText;         
		string[] newtext = wwwText.text.Split('-'); 
		Level = int.Parse(newtext[0]);
		Coincount = int.Parse(newtext[1]);
		CoinTextValue.text=Coincount.ToString();
		repeatbecount = int.Parse( newtext[2]);
		timeBecount = int.Parse(  newtext[3]);
		scoreTextsave = int.Parse(newtext[4]);
		scoreText.text=scoreTextsave.ToString();
		xincount= int.Parse(newtext[5]);

		// A loaded heart value of exactly 1 is raised to 2 and written back at once, which lets
		// Begain's xincount > 1 check start a round.
		if (xincount == 1)
		{
			xincount = 2;
			//改写新值
			string c = Level + "-" + Coincount + "-" + repeatbecount + "-" + timeBecount + "-" + scoreTextsave + "-" + xincount;
			savefile(c);
		}
	}
	/// <summary>
	/// Replaces the whole save with one line, because CreateText truncates an existing file, and
	/// echoes the line to the "debug" text.
	/// </summary>
	private void savefile(string savemessage)
	{
		GameObject.Find("debug").gameObject.GetComponent<Text>().text="存储记录"+savemessage;
				FileInfo text = new FileInfo(  JsonPath+"//"+fileName);
				//如果文件不存在则创建该文本文件
				StreamWriter sw;
				if (!text.Exists)
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "记录文件不存在创建"+text;
					sw = text.CreateText();

				}
				else
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "记录文件不存在创建" + text;
					sw = text.CreateText();
				}
				//将字符串写入文本中
				sw.WriteLine(savemessage);
				sw.Close();
				sw.Dispose();
	}
	public void PushExitButton()
	{
		Application.Quit();
	}
	public void share()
	{
		// Sends "level-notecount" to components on this object. For example, level 3 with seven
		// notes sends "3-7".
		SendMessage("OnSharePYQ",(Level+"-"+missioncount));
	}
	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{//ios关闭退出按钮
			exitbutton.SetActive(false);
		}
		//添加判断存储文件是否存在，如果不存在，创建新文档，如果存在，读取文件内容，赋值到等级
		FileInfo text = new FileInfo(  JsonPath+"//"+fileName);
				//如果文件不存在则创建该文本文件
				StreamWriter sw;
				
				// The default values set here match the line written below, in the same field
				// order that InstanceText parses.
				if (!text.Exists)
				{
					
					Level =1;
					Coincount=0;
					CoinTextValue.text=Coincount.ToString(); 
					repeatbecount = 3;
					timeBecount = 3;
					scoreTextsave = 0;
					scoreText.text=scoreTextsave.ToString();
					xincount=6;
					sw= text.CreateText();
					//将字符串写入文本中
					sw.WriteLine("1-0-3-3-0-6");
					sw.Close();
					sw.Dispose();
				}
				else
				{
					// The saved values and their texts are applied only when the coroutine resumes
					// after the read, not before Start returns.
					StartCoroutine(InstanceText("MyText.txt")); 
				}
		
		
		
	}
	void startgame()
	{
		// The loop starts at 1 and stops before xincount, so a value of 4 lights xin_1 to xin_3.
		for (int i = 1; i < xincount; i++)
		{
			GameObject.Find("xin_"+i).GetComponent<Image>().sprite=Resources.Load("icon_heart",typeof(Sprite)) as Sprite;
		}

		//计算玩家可以按几次按钮1-1
		
			missioncount = Level + 4;

		// "Begain" matches none of the named cases, so Begain builds a fresh sequence and replaces
		// missioncount with levelhearcount + 5.
		Begain("Begain");
	}
	/// <summary>
	/// WhereHit picks the mode. "repeat" replays the current pus, and "GameoverRepeat" spends one
	/// heart and replays it. "next" raises the level, clears pu and saves, and any other value
	/// builds a new sequence at the current level.
	/// </summary>
	void Begain(string WhereHit)
	{
		missioncountright = 0;
		missioncountwrong = 0;
		//每次被新内容初始化为0
		DaoJiTimeObject.SetActive(false);
		DaoJiTimeObject.SetActive(true);

		// Presses are ignored until CloseStart sets this back to true after playback.
		IsPlaying = false;
		GameObject.Find("RepairdListenPic").GetComponent<Button>().enabled = false;
		buttonlistnew.Clear();
		//排除再来一次以后不会保存当前保存文件
		if (WhereHit == "repeat")
		{
			// A value of 2 skips the countdown reset below, so the countdown text keeps its
			// current value on a repeat.
			nowIsNextOrReset = 2;
			GameoverReset.SetActive(false);
			GameObject.Find("userrepeatitem").GetComponent<AudioSource>().Play();
		}
		else if (WhereHit == "GameoverRepeat")//结束再来一次的时候
		{
			//点击再来一次以后，如果存在就再点值，不存在就增加金币，把金币写入文档
			if (xincount >1)
			{
				// Decrements the heart value, then dims the image at the new value, matching
				// startgame's lit range. For example, 4 becomes 3 and xin_3 is dimmed.
				xincount = xincount - 1;
				GameObject.Find("xin_" + xincount).GetComponent<Image>().sprite = Resources.Load("icon_heart_dimmed", typeof(Sprite)) as Sprite;
				nowIsNextOrReset = 3;
				GameoverReset.SetActive(false);
				IsGameOver = false;
			}

		}
		else//不是再来一次，下一次一定要点下一次的话，清除累计分数
		{
			//给当前文档赋值，写入。
			if (WhereHit == "next")
			{
				//用来点击过程中标识，当前的WhereHit按钮看图模式不再出现。
				nowIsNextOrReset = 1;
				Level = Level + 1;
				// Clearing pu stops the new sequence from being appended to the previous one;
				// concatenation treats null as empty.
				pu = null;
				GameObject.Find("debug").gameObject.GetComponent<Text>().text = "下一场";
				//往当前文本保存成当前玩家等级、金币数以及再来一次和时间计量外加烟花炮爆炸的数量，save
				string c = Level + "-" + Coincount + "-" + repeatbecount + "-" + timeBecount + "-" + scoreTextsave + "-" + xincount;
				savefile(c);
			}
			buttonlist.Clear();
			//随机数计算，从第11关开始每10关增加1个随机数选择
			if (Level > 9)
			{
				// Levels 1–10 give 0, levels 11–20 give 1, and levels 21–30 give 2. For example,
				// Level 20 gives 20/10 - 1 = 1 and Level 21 gives 2, so the sequence has 5 +
				// levelhearcount notes.
				if (Level % 10 == 0)
				{
					levelhearcount = (Level / 10) - 1;
				}
				else
				{
					levelhearcount = Level / 10;
				}
			}
			else
			{
				levelhearcount = 0;
			}
			for (int i = 0; i < 5 + levelhearcount; i++)
			{
				// The int overload excludes the upper bound, so j is 0 to 4.
				int j = UnityEngine.Random.Range(0, LastNameList.Length);
				qvalue = LastNameList[j];//从列表中
				buttonlist.Add(qvalue);//添加
				// The first note has no leading dash, so pu reads like "Do-Mi-So" and splits
				// cleanly into pus.
				if (i == 0)
				{
					pu = pu + buttonlist[i];
				}
				else
				{
					pu = pu + "-" + buttonlist[i];

				}

			}
			//1-2按钮的生成
			missioncount = levelhearcount + 5;
		}
		// A round starts only while more than one heart remains; otherwise only the debug text is
		// updated.
		if (xincount > 1)
		{
			NextPicDir.SetActive(false);
			Debug.Log("开始" + pu);
			pus = pu.Split('-');
			if (nowIsNextOrReset != 2)
			{
				// The countdown is four seconds-units per note, so five notes give 20.
				DaoJiTime.text = ((((pus.Length * 20) / 5)).ToString());

			}
			
			// HitCount is set before playback starts because Update compares it with
			// buttonlistnew.Count.
			HitCount = pus.Length;//一定要先赋值，在开启的协程里用
			StartCoroutine(DelayInstantiate());
			// Points for each correct press are twice the sequence length, so five notes give 10.
			ScroeMore = pus.Length * 2;
			// Playback takes 0.5 s per note. With five notes, DirStartTimeDaoShu fires at 3.5 s,
			// DirStart at 4.5 s and CloseStart at 5.5 s.
			Invoke("DirStart", float.Parse((pus.Length * 0.5 + 2).ToString()));
			Invoke("DirStartTimeDaoShu", float.Parse((pus.Length * 0.5 + 1).ToString()));
			Invoke("CloseStart", float.Parse((pus.Length * 0.5 + 3).ToString()));
		}
		GameObject.Find("debug").gameObject.GetComponent<Text>().text = pu;
	}
	void Update () {
		if (IsPlaying == true)//开始考试
		{
			if (xincount > 1)
			{
				//每次检测当前用户输入次数和当前内容次数如果相同，进入下一次考试，IsPlaying=false;
				if (HitCount == buttonlistnew.Count && HitCount != 0)
				{
					// IsPlaying is cleared in the same frame, so dirnext is scheduled only once
					// per completed round.
					Invoke("dirnext",1f);
					
					IsPlaying = false;
				}
			}
			else
			{
				// Reaching this branch with one heart or fewer shows the game-over panel and plays
				// the lose sound.
				GameoverReset.SetActive(true);
				//失败播放失败音
				GameObject.Find("Loseaudio").GetComponent<AudioSource>().Play();
				IsPlaying = false;
			}
		}
		// While IsGameOver stays set, every frame re-shows the panel and stops play. Begain's
		// GameoverRepeat branch and CloseStart clear it.
		if (IsGameOver)
		{
			GameoverReset.SetActive(true);
			loseORplease.text="You Lose";
			IsPlaying = false;
		}
	}
	void dirnext()
	{
		NextPicDir.SetActive(true);
		//成功播放成功音
		GameObject.Find("winaudio").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Replaces the countdown picture shown one second earlier with the start picture, which
	/// shrinks from half scale to zero over 0.5 s after a 0.1 s delay.
	/// </summary>
	void DirStart()
	{
		DaoshuPicDir.SetActive(false);
		StartPicDir.SetActive(true);
		StartPicDir.transform.localScale = Vector3.one * 0.5f;
		iTween.ScaleTo(StartPicDir.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 0.1f, "easetype", iTween.EaseType.spring));
	}
	/// <summary>
	/// Opens input: the listen button is enabled, play is flagged on and the countdown object is
	/// told to start.
	/// </summary>
	void CloseStart()
	{
		GameObject.Find("RepairdListenPic").GetComponent<Button>().enabled = true;
		StartPicDir.SetActive(false);
		IsPlaying = true;
		IsGameOver = false;
		DaoJiTimeObject.SendMessage("begaindaojishi");
	}
	void DirStartTimeDaoShu()
	{
		DaoshuPicDir.SetActive(true);
		DaoshuPicDir.transform.localScale = Vector3.one * 0.5f;
		iTween.ScaleTo(DaoshuPicDir.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 0.1f, "easetype", iTween.EaseType.spring));
		GameObject.Find("ReadyGoAudio").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Plays one note every 0.5 s; the Begain timings above are based on this step.
	/// </summary>
	public IEnumerator DelayInstantiate()
	{


		for (int i = 0; i < pus.Length; i++)
		{
			Debug.Log(pus[i]);
			//说明是正常模式。
			if (UiControll.GameHardOrEasy == false)
			{
				GameObject.Find(pus[i]).GetComponent<AudioSource>().Play();
			}
			else
			{
				GameObject.Find(pus[i]+"_H").GetComponent<AudioSource>().Play();
			}
			yield return new WaitForSeconds(0.5f); //等待0.5秒


		}
	}

	private void addtime()
	{
		DaoJiTimeObject.SetActive(false);
		DaoJiTimeObject.SetActive(true);
		// Adds another four units per note, so text 12 with five notes becomes 32.
		DaoJiTime.text = ((int.Parse(DaoJiTime.text)+pus.Length*20/5)).ToString();
		DaoJiTimeObject.SendMessage("begaindaojishi");
		GameObject.Find("useitem").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// /Do
	/// </summary>
	void Do()
	{
		// Each press plays the click sound, compares itself with pus at index buttonlistnew.Count
		// and is then recorded. Ri, Mi, Fa and So follow the same pattern with their own firework
		// and pN button.
		if (IsPlaying == true)
		{
			//点击按钮就播放点击音
			GameObject.Find("buttonaudio").GetComponent<AudioSource>().Play();
			if (buttonlistnew.Count == 0)
			{
				buttonlistnew.Add("Do");
				if (pus[0] == "Do")
				{
					yanhuapao_1.SendMessage("GoFire");
					Debug.Log("DO对了");
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "DO对了"+pus[0];
					AddScore(ScroeMore);
					// turnpic receives 1 for a correct press and 2 for a wrong one.
					GameObject.Find("p1button").SendMessage("turnpic", 1);
				}
				else
				{
					GameObject.Find("p1button").SendMessage("turnpic", 2);
					Debug.Log("DO错了");
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "DO错了" + pus[0];
				}

			}
			else
			{
				if (pus[buttonlistnew.Count] == "Do")
				{
					yanhuapao_1.SendMessage("GoFire");
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "DO对了"+pus[buttonlistnew.Count];
					Debug.Log("DO对了");
					AddScore(ScroeMore);
					GameObject.Find("p1button").SendMessage("turnpic", 1);
				}
				else
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "DO错了" + pus[buttonlistnew.Count];
					Debug.Log("DO错了");
					GameObject.Find("p1button").SendMessage("turnpic", 2);
				}
				buttonlistnew.Add("Do");
			}
		}
	}
	/// <summary>
	/// /Ri
	/// </summary>
	void Ri()
	{
		if (IsPlaying)
		{
			//点击按钮就播放点击音
			GameObject.Find("buttonaudio").GetComponent<AudioSource>().Play();
			if (buttonlistnew.Count == 0)
			{
				buttonlistnew.Add("Ri");
				if (pus[0] == "Ri")
				{
					yanhuapao_2.SendMessage("GoFire");
					AddScore(ScroeMore);
					GameObject.Find("p2button").SendMessage("turnpic", 1);
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Ri对了"+pus[0];
					Debug.Log("Ri对了");
				}
				else
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Ri错了" + pus[0];
					Debug.Log("Ri错了");
					GameObject.Find("p2button").SendMessage("turnpic", 2);
				}
			}
			else
			{
				if (pus[buttonlistnew.Count] == "Ri")
				{
					yanhuapao_2.SendMessage("GoFire");
					AddScore(ScroeMore);
					GameObject.Find("p2button").SendMessage("turnpic", 1);
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Ri对了" + pus[buttonlistnew.Count];
					Debug.Log("Ri对了");
				}
				else
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Ri错了" + pus[buttonlistnew.Count];
					Debug.Log("Ri错了");
					GameObject.Find("p2button").SendMessage("turnpic", 2);
				}
				buttonlistnew.Add("Ri");
			}
		}
	}
	/// <summary>
	/// /Mi
	/// </summary>
	void Mi()
	{
		if (IsPlaying)
		{
			//点击按钮就播放点击音
			GameObject.Find("buttonaudio").GetComponent<AudioSource>().Play();
			if (buttonlistnew.Count == 0)
			{
				buttonlistnew.Add("Mi");
				if (pus[0] == "Mi")
				{
					yanhuapao_3.SendMessage("GoFire");
					AddScore(ScroeMore);
					GameObject.Find("p3button").SendMessage("turnpic", 1);
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Mi对了"+pus[0];
					Debug.Log("Mi对了");
				}
				else
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Mi错了"+pus[0];
					Debug.Log("Mi错了");
					GameObject.Find("p3button").SendMessage("turnpic", 2);
				}
			}
			else
			{
				if (pus[buttonlistnew.Count] == "Mi")
				{
					yanhuapao_3.SendMessage("GoFire");
					AddScore(ScroeMore);
					GameObject.Find("p3button").SendMessage("turnpic", 1);
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Mi对了" + pus[buttonlistnew.Count];
					Debug.Log("Mi对了");
				}
				else
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Mi错了" + pus[buttonlistnew.Count];
					Debug.Log("Mi错了");
					GameObject.Find("p3button").SendMessage("turnpic", 2);
				}
				buttonlistnew.Add("Mi");
			}
		}
	}
	/// <summary>
	/// /Fa
	/// </summary>
	void Fa()
	{
		{
			if (IsPlaying)
			{
				//点击按钮就播放点击音
				GameObject.Find("buttonaudio").GetComponent<AudioSource>().Play();
				if (buttonlistnew.Count == 0)
				{
					buttonlistnew.Add("Fa");
					if (pus[0] == "Fa")
					{
						yanhuapao_4.SendMessage("GoFire");

						AddScore(ScroeMore);
						GameObject.Find("p4button").SendMessage("turnpic", 1);
						GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Fa对了" + pus[0];
						Debug.Log("Fa对了");
					}
					else
					{
						GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Fa错了" + pus[0];
						Debug.Log("Fa错了");
						GameObject.Find("p4button").SendMessage("turnpic", 2);
					}
				}
				else
				{
					if (pus[buttonlistnew.Count] == "Fa")
					{
						yanhuapao_4.SendMessage("GoFire");
						AddScore(ScroeMore);
						GameObject.Find("p4button").SendMessage("turnpic", 1);
						GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Fa对了" + pus[buttonlistnew.Count];
						Debug.Log("Fa对了");
					}
					else
					{
						GameObject.Find("debug").gameObject.GetComponent<Text>().text = "Fa错了" + pus[buttonlistnew.Count];
						Debug.Log("Fa错了");
						GameObject.Find("p4button").SendMessage("turnpic", 2);
					}
					buttonlistnew.Add("Fa");
				}
			}
		}
	}
	/// <summary>
	/// /So
	/// </summary>
	void So()
	{
		if (IsPlaying)
		{
			//点击按钮就播放点击音
			GameObject.Find("buttonaudio").GetComponent<AudioSource>().Play();
			if (buttonlistnew.Count == 0)
			{
				buttonlistnew.Add("So");
				if (pus[0] == "So")
				{
					yanhuapao_5.SendMessage("GoFire");

					AddScore(ScroeMore);
					GameObject.Find("p5button").SendMessage("turnpic", 1);
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "So对了" + pus[0];
					Debug.Log("So对了");
				}
				else
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "So错了" + pus[0];
					Debug.Log("So错了");
					GameObject.Find("p5button").SendMessage("turnpic", 2);
				}
			}
			else
			{
				if (pus[buttonlistnew.Count] == "So")
				{
					yanhuapao_5.SendMessage("GoFire");
					AddScore(ScroeMore);
					GameObject.Find("p5button").SendMessage("turnpic", 1);
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "So对了" + pus[buttonlistnew.Count];
					Debug.Log("So对了");
				}
				else
				{
					GameObject.Find("debug").gameObject.GetComponent<Text>().text = "So错了" + pus[buttonlistnew.Count];
					Debug.Log("So错了");
					GameObject.Find("p5button").SendMessage("turnpic", 2);
				}
				buttonlistnew.Add("So");
			}
		}
	}
	
	/// <summary>
	/// //收集金币
	/// </summary>
	void AddScore(int pointsAdded)
	{
		// A scoring press within one second of the previous one earns a combo bonus of half the
		// points. For example, 10 points become 15 in total.
		if ((Time.time - timelost) < 1)
		{
			ComboGetCoin = pointsAdded / 2;
			ComboObject.SetActive(true);
			if (GameObject.Find("huanhu").GetComponent<AudioSource>().isPlaying == true)
			{
				
			}
			else
			{
				GameObject.Find("huanhu").GetComponent<AudioSource>().Play();
			}
			
		}
		else
		{
			ComboGetCoin = 0;
		}
		timelost = Time.time;
		//将当前所增加分数添加的显示框内
		scoreText.text = (int.Parse(scoreText.text) + pointsAdded+ComboGetCoin).ToString();
		scoreTextsave = int.Parse(scoreText.text);
		CoinTextValue.text=(int.Parse(CoinTextValue.text) + pointsAdded+ComboGetCoin).ToString();
		Coincount = int.Parse(CoinTextValue.text);
		string c = Level + "-" + Coincount + "-" + repeatbecount + "-" + timeBecount + "-" + scoreTextsave + "-" + xincount;
		savefile(c);
		//变大，变回原形的动画
		scoreText.transform.localScale = Vector3.one * 0.5f;
		// Stopping the running tween first lets rapid presses restart the pop from half scale.
		iTween.Stop( scoreText.gameObject);
		iTween.ScaleTo(scoreText.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.25f, "delay", 0.1f, "easetype", iTween.EaseType.spring));
         ScoreEveyrTime.SetActive(true);
         if (ComboGetCoin > 0)
         {
             ScoreEveyrTime.GetComponent<Text>().text = "+"+pointsAdded+" Combo" +" +"+ ComboGetCoin;
         }
         else
         {
             ScoreEveyrTime.GetComponent<Text>().text = "+" + pointsAdded;
         }
         
         // Both the points popup and the combo marker are hidden two seconds after the press.
         Invoke("ClosedDirScoreEveryTime", 2f);
	}
         void ClosedDirScoreEveryTime()
         {
             ScoreEveyrTime.SetActive(false);
             ComboObject.SetActive(false);
         }
         private void OnApplicationPause(bool pauseStatus)
         {
         }
}
