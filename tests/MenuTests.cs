/*
 * Drives the menu, shop and purchases through Canvas and camera commands, then checks Setting.txt,
 * MyText.txt, the labels, the sprites and the log. In the setting, 1 in the first field means hard
 * and 1 in the second means Chinese. The save fields are level, coins, replays, time items, score
 * and hearts. Each test opens its own Launch, so files and statics start fresh.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void DifficultyIsSavedAndHardPlaysTheHighNotes()
	{
		using (Launch game = new Launch(null, "0-1"))
		{
			// Starting from 0-1 (easy, Chinese), turning hard rewrites only the first field,
			// giving 1-1.
			game.Send("Canvas.turnHard");
			Assert.Equal("1-1", game.Setting);
			Assert.Equal("btn_check_01_on", game.Sprite("Hard"));
			Assert.Equal("btn_check_01_off", game.Sprite("Easy"));
			// Three seconds after the start all five notes have played, and on hard every note
			// sound name ends in _H; turning easy afterwards clears the first field again.
			game.Send("Canvas.RunStartButton", "wait 3");
			Assert.Equal(5, Launch.Sounds(game.Log).Count(s => s.EndsWith("_H")));
			game.Send("Canvas.turnEasy");
			Assert.Equal("0-1", game.Setting);
			Assert.Equal("btn_check_01_on", game.Sprite("Easy"));
		}
	}

	[Fact]
	public void LanguageSwitchesEveryLabelOnTheNextFrame()
	{
		using (Launch game = new Launch("3-0-3-3-0-6", "1-0"))
		{
			// The clock and shop labels switch at once. The level, mission and check-box sprites
			// only follow on the next frame, which is why the 0.1 second wait is needed before
			// they are read.
			game.Send("Canvas.turnChinese");
			Assert.Equal("1-1", game.Setting);
			Assert.Equal(new[] { "倒计时", "点击购买" }, new[] { game.Text("clockTime"), game.Text("clicktobuyforshop") });
			game.Send("wait 0.1");
			Assert.Equal(new[] { "关卡: 3", "关卡任务: 0/0/0", "btn_check_01_on", "btn_check_01_off" },
				new[] { game.Text("LevelText"), game.Text("mission"), game.Sprite("Chinese"), game.Sprite("English") });
			// Back in English the shop prompt label is empty rather than holding an English text.
			game.Send("Canvas.turnEnglish", "wait 0.1");
			Assert.Equal("1-0", game.Setting);
			Assert.Equal(new[] { "Count Down", "", "Level: 3", "Mission: 0/0/0", "btn_check_01_on" },
				new[] { game.Text("clockTime"), game.Text("clicktobuyforshop"), game.Text("LevelText"), game.Text("mission"), game.Sprite("English") });
		}
	}

	[Fact]
	public void SavedSettingsAreReadAtLaunch()
	{
		using (Launch game = new Launch(null, "1-1"))
		{
			// A saved 1-1 is already applied when the launch returns, before any command is sent.
			Assert.True(UiControll.GameHardOrEasy);
			Assert.Equal("全球排行榜", game.Text("RangkingText"));
			Assert.Equal("btn_check_01_on", game.Sprite("Hard"));
		}
	}

	[Fact]
	public void TheMenuSlidesInAndOut()
	{
		using (Launch game = new Launch())
		{
			Transform menu = GameObject.Find("MenuWindow").transform;
			// The menu starts at x 500. At 0.3 seconds into the slide it sits between 500 and 0,
			// and by 0.8 seconds it has reached 0. A second press takes it back to 500 within 1.1
			// seconds.
			game.Send("Canvas.openmenuwindow", "wait 0.3");
			Assert.Equal("btn_cicle_menu_green", game.Sprite("Menu"));
			Assert.InRange(menu.position.x, 1, 499);
			game.Send("wait 0.5");
			Assert.Equal(0, menu.position.x);
			game.Send("Canvas.openmenuwindow", "wait 1.1");
			Assert.Equal("btn_cicle_menu_red", game.Sprite("Menu"));
			Assert.Equal(500, menu.position.x);
		}
	}

	[Fact]
	public void HelpShowsThePanelOfTheLanguage()
	{
		using (Launch game = new Launch(null, "0-1"))
		{
			// With the language field at 1, only the Chinese help panel opens, and a second press
			// hides it again.
			game.Send("Canvas.openhelpwindow");
			Assert.Equal("btn_cicle_help_green", game.Sprite("Help"));
			Assert.True(game.Shown("helpContentCN"));
			Assert.False(game.Shown("helpContentEN"));
			game.Send("Canvas.openhelpwindow");
			Assert.Equal("btn_cicle_help_red", game.Sprite("Help"));
			Assert.False(game.Shown("helpContentCN"));
		}
	}

	[Fact]
	public void TheShopOpensAndCloses()
	{
		using (Launch game = new Launch())
		{
			game.Send("Canvas.OpenShopButton");
			Assert.True(game.Shown("shopwindow"));
			game.Send("Canvas.CloseShopButton");
			Assert.False(game.Shown("shopwindow"));
		}
	}

	[Fact]
	public void ALifeCostsTwoHundredCoins()
	{
		using (Launch game = new Launch("2-399-3-3-0-3"))
		{
			// A life costs 200 coins, so 399 becomes 199 and the hearts field goes from 3 to 6.
			// The second press finds only 199 coins and changes neither the label nor the save.
			game.Send("Canvas.buyxincount");
			Assert.Equal("199", game.Text("CoinText"));
			Assert.Equal("2-199-3-3-0-6", game.Save);
			Assert.Equal("icon_heart", game.Sprite("xin_5"));
			game.Send("Canvas.buyxincount");
			Assert.Equal("199", game.Text("CoinText"));
			Assert.Equal("2-199-3-3-0-6", game.Save);
		}
	}

	[Fact]
	public void TimeAndReplaysAreChargedAfterThePulse()
	{
		using (Launch game = new Launch("1-400-3-3-0-6"))
		{
			// During the pulse on TimePic the sound plays but the save stays unchanged. Once the
			// 0.4 second wait ends, both purchases are charged: 400 − 200 − 200 = 0 coins, and
			// each item goes from 3 to 4.
			game.Send("Canvas.buytimecount", "wait 0.2");
			Assert.True(GameObject.Find("TimePic").transform.localScale.x > 0.41f);
			Assert.Contains("Sound: getitem", game.Log);
			Assert.Equal("1-400-3-3-0-6", game.Save);
			game.Send("Canvas.buyrepeatcount", "wait 0.4");
			Assert.Equal(new[] { "x4", "x4", "0" }, new[] { game.Text("TimeCount"), game.Text("RepaiirdTime"), game.Text("CoinText") });
			Assert.Equal("1-0-4-4-0-6", game.Save);
			// With 0 coins neither purchase touches the save, and the time label stays at x4.
			game.Send("Canvas.buytimecount", "Canvas.buyrepeatcount", "wait 1");
			Assert.Equal("1-0-4-4-0-6", game.Save);
			Assert.Equal("x4", game.Text("TimeCount"));
			// Two recharges give 200 coins. Of the three purchases sent back to back, only time is
			// charged: coins go to 0 and the time field goes from 4 to 5.
			game.Send("Canvas.addcoinSucess", "Canvas.addcoinSucess", "Canvas.buytimecount", "Canvas.buyrepeatcount", "Canvas.buyxincount", "wait 1");
			Assert.Equal("1-0-4-5-0-6", game.Save);
		}
	}

	[Fact]
	public void ARechargeAddsAHundredCoins()
	{
		using (Launch game = new Launch("1-50-3-3-0-6"))
		{
			// A recharge adds 100 coins (50 becomes 150), saves them, scales the coin label above
			// 1.5 and plays getitem.
			game.Send("Canvas.addcoinSucess");
			Assert.Equal("150", game.Text("CoinText"));
			Assert.Equal("1-150-3-3-0-6", game.Save);
			Assert.True(GameObject.Find("CoinText").transform.localScale.x > 1.5f);
			Assert.Contains("Sound: getitem", game.Log);
			// A failed recharge only logs its message and leaves the coins saved as they were.
			game.Send("Canvas.addcoinFaid");
			Assert.Contains("充值失败", game.Log);
			Assert.Equal("1-150-3-3-0-6", game.Save);
		}
	}

	[Fact]
	public void AnIPhoneKeepsTheFilesInDocumentsAndUsesTheIosAdId()
	{
		using (Launch game = new Launch(null, null, RuntimePlatform.IPhonePlayer))
		{
			// On iPhone both files sit under persistentDataPath, which Launch points at a
			// Documents folder, and the Unity Ads game ID is the iOS one.
			game.Send("Canvas.turnHard");
			Assert.Equal("1-0", File.ReadAllText(Application.persistentDataPath + "/Setting.txt").Trim());
			Assert.Equal("1-0-3-3-0-6", File.ReadAllText(Application.persistentDataPath + "/MyText.txt").Trim());
			Assert.StartsWith("Initialize Unity Ads using Game ID YOUR_IOS_GAME_ID", game.Log);
			Assert.Equal("YOUR_IOS_GAME_ID", typeof(UiControll).GetField("gameId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameObject.Find("Canvas").GetComponent<UiControll>()));
		}
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		using (Launch game = new Launch())
		{
			// Exit stops the engine loop. On iPhone the exit button is not shown at all.
			game.Send("Main Camera.PushExitButton");
			Assert.False(Engine.Running);
		}
		using (Launch game = new Launch(null, null, RuntimePlatform.IPhonePlayer))
			Assert.False(game.Shown("exitbutton"));
	}
}
