/*
 * Plays rounds through the scene. Starting plays the notes listed on the debug label, a countdown
 * then opens input, and taps on the camera answer the notes in order. The tests follow score,
 * coins, hearts, mission counts and the 20 second clock through wins, losses, replays, added time
 * and level changes, along with what each writes to the save. Launch.Start waits half a second per
 * note plus three seconds; for five notes that is 5.5 seconds, just after input opens.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void StartingPlaysTheNotesThenOpensInput()
	{
		using (Launch game = new Launch("1-0-3-3-0-4"))
		{
			game.Send("Canvas.RunStartButton");
			string[] notes = game.Text("debug").Split('-');
			Assert.Equal(5, notes.Length);
			Assert.False(game.Shown("startButtonFirdtInGame"));
			// With 4 saved hearts, xin_1 and xin_3 are lit and xin_4 is already dimmed.
			Assert.Equal(new[] { "icon_heart", "icon_heart", "icon_heart_dimmed" }, new[] { 1, 3, 4 }.Select(i => game.Sprite("xin_" + i)));
			// At 3.5 seconds the countdown picture is up, and a second later the start picture. By
			// then every note has sounded, followed by ReadyGoAudio.
			game.Wait(3.5f);
			Assert.True(game.Shown("DaoshuPicDir"));
			game.Wait(1);
			Assert.True(game.Shown("StartPicDir"));
			Assert.Equal(notes.Append("ReadyGoAudio"), Launch.Sounds(game.Log));
			// A tap at 4.5 seconds is not taken: it plays no button sound, the mission stays 5/0/0
			// and the clock starts from 20.
			game.Tap(notes[0]);
			Assert.DoesNotContain("buttonaudio", game.Log);
			game.Wait(1);
			Assert.Equal("20", game.Text("DaoJiTime"));
			Assert.Equal("Mission: 5/0/0", game.Text("mission"));
			game.Wait(1);
			Assert.Equal("19", game.Text("DaoJiTime"));
		}
	}

	[Fact]
	public void TappingTheNotesBackScoresFiresAndSaves()
	{
		using (Launch game = new Launch())
		{
			string[] notes = game.Start();
			// The first right tap gives 10 score and 10 coins, puts a smile on that note's button
			// (Do is button 1, So is button 5), saves at once and spawns a firework.
			game.Tap(notes[0]);
			Assert.Equal("10", game.Text("scoreText"));
			Assert.Equal("smile", game.Texture(1 + System.Array.IndexOf(new[] { "Do", "Ri", "Mi", "Fa", "So" }, notes[0])));
			Assert.Equal("1-10-3-3-10-6", game.Save);
			Vector3 shot = GameObject.Find("yanhua(Clone)").transform.position;
			// The second right tap adds 10 plus a 5 combo, so coins go 10 + 15 = 25, and the
			// firework moves to a new place.
			game.Tap(notes[1]);
			Assert.Equal("25", game.Text("CoinText"));
			Assert.Equal("+10 Combo +5", game.Text("ScoreEveyrTime"));
			Assert.NotEqual(shot, GameObject.Find("yanhua(Clone)").transform.position);
			game.Wait(1);
			Assert.Contains("Sound: yanhua(Clone)", game.Log);
			Assert.StartsWith("note_", game.Texture(1) + game.Texture(2) + game.Texture(3));
			// A wrong tap plays wrongaudio and puts a cry face on the tapped button: button 2 when
			// Ri is tapped, otherwise button 1. It also drops hearts from 6 to 5 and makes the
			// mission 5/2/1, that is notes/right/wrong.
			game.Tap(Launch.Other(notes[2]));
			Assert.Contains("Sound: wrongaudio", game.Log);
			Assert.Equal("cry", game.Texture(notes[2] == "Do" ? 2 : 1));
			Assert.Equal("icon_heart_dimmed", game.Sprite("xin_5"));
			Assert.Equal("1-25-3-3-25-5", game.Save);
			Assert.Equal("Mission: 5/2/1", game.Text("mission"));
			game.Tap(notes[3]);
			game.Tap(notes[4]);
			// The win picture and winaudio arrive only a second after the last right tap, and the
			// firework is gone two seconds after that.
			Assert.False(game.Shown("NextPicDir"));
			game.Wait(1);
			Assert.True(game.Shown("NextPicDir"));
			Assert.Contains("Sound: winaudio", game.Log);
			game.Wait(2);
			Assert.False(game.Shown("yanhua(Clone)"));
		}
	}

	[Fact]
	public void EveryNoteIsDrawnAndAWrongFirstRiFiresNothing()
	{
		using (Launch game = new Launch())
		{
			game.Send("Canvas.RunStartButton");
			HashSet<string> drawn = new HashSet<string>(game.Text("debug").Split('-'));
			// HitNext redraws the notes. The loop runs until all five names have appeared and the
			// first note is not Ri, and it must get there before level 60.
			while (drawn.Count < 5 || game.Text("debug").StartsWith("Ri"))
			{
				game.Send("Canvas.HitNext");
				drawn.UnionWith(game.Text("debug").Split('-'));
				Assert.True(playlist.Level < 60);
			}
			game.Wait(10);
			// After 10 seconds input is open. Tapping Ri against a first note that is not Ri
			// counts one wrong and launches no firework.
			game.Tap("Ri");
			Assert.EndsWith("/0/1", game.Text("mission"));
			Assert.False(game.Shown("yanhua(Clone)"));
		}
	}

	[Fact]
	public void TheCountdownRunsOutIntoALoss()
	{
		using (Launch game = new Launch())
		{
			string[] notes = game.Start();
			// 9.5 seconds into the 20 second clock, 11 remains and there is no warning yet. At 10
			// the warning sound plays and TimePic pulses.
			game.Wait(9.5f);
			Assert.Equal("11", game.Text("DaoJiTime"));
			Assert.DoesNotContain("warning_time", game.Log);
			game.Wait(1);
			Assert.Equal("10", game.Text("DaoJiTime"));
			Assert.Contains("Sound: warning_time", game.Log);
			Assert.True(GameObject.Find("TimePic").transform.localScale.x > 0.41f);
			Assert.False(game.Shown("GameoverReset"));
			// When the clock reaches 0 the round is lost. Taps made afterwards change neither the
			// mission nor the clock.
			game.Wait(10);
			Assert.Equal("0", game.Text("DaoJiTime"));
			Assert.Equal("You Lose", game.Text("loseORplease"));
			Assert.Contains("Sound: Loseaudio", game.Log);
			Assert.True(game.Shown("GameoverReset"));
			game.Tap(notes[0]);
			game.Wait(2);
			Assert.Equal("Mission: 5/0/0", game.Text("mission"));
			Assert.Equal("0", game.Text("DaoJiTime"));
		}
	}

	[Fact]
	public void NextLevelIsSavedAndAddsANoteEveryTenLevels()
	{
		using (Launch game = new Launch("10-0-3-3-0-6"))
		{
			game.Send("Canvas.RunStartButton");
			List<int> lengths = new List<int> { game.Text("debug").Split('-').Length };
			// HitNext raises and saves the level each time. Level 10 draws 5 notes, levels 11 to
			// 20 draw 6, and level 21 draws 7.
			for (int level = 11; level <= 21; level++)
			{
				game.Send("Canvas.HitNext");
				lengths.Add(game.Text("debug").Split('-').Length);
			}
			Assert.Equal("21-0-3-3-0-6", game.Save);
			Assert.Equal(new[] { 5, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 7 }, lengths);
			game.Wait(1);
			Assert.Equal("Level: 21", game.Text("LevelText"));
		}
	}

	[Fact]
	public void ReplayPlaysTheSameNotesAndKeepsTheCountdown()
	{
		using (Launch game = new Launch())
		{
			string[] notes = game.Start();
			game.Tap(notes[0]);
			game.Wait(2);
			string before = game.Log;
			// Replay uses one replay (3 becomes 2) and resets the mission to 5/0/0. It plays
			// userrepeatitem, then the same notes, then ReadyGoAudio. The clock keeps counting: 18
			// after 5 seconds and 17 when the next right tap lands.
			game.Send("Canvas.HitRepeatButton");
			Assert.Equal("1-10-2-3-10-6", game.Save);
			Assert.Equal("Mission: 5/0/0", game.Text("mission"));
			game.Wait(5);
			Assert.Equal("18", game.Text("DaoJiTime"));
			Assert.Equal(notes.Prepend("userrepeatitem").Append("ReadyGoAudio"), Launch.Sounds(game.Log.Substring(before.Length)));
			game.Wait(1.5f);
			game.Tap(notes[0]);
			Assert.Equal("Mission: 5/1/0", game.Text("mission"));
			Assert.Equal("17", game.Text("DaoJiTime"));
		}
	}

	[Fact]
	public void AddTimeAddsFourSecondsANote()
	{
		using (Launch game = new Launch())
		{
			game.Start();
			game.Wait(5);
			// Five seconds into the round the clock reads 15. Adding time gives 4 seconds per
			// note, so 15 + 5 × 4 = 35, and the time items go from 3 to 2.
			game.Send("Canvas.HitTimeAddButton");
			Assert.Equal("35", game.Text("DaoJiTime"));
			Assert.Equal("1-0-3-2-0-6", game.Save);
			Assert.Contains("Sound: useitem", game.Log);
			game.Wait(1);
			Assert.Equal("34", game.Text("DaoJiTime"));
		}
	}

	[Fact]
	public void ItemsOutsidePlayOnlyLogAndNoneLeftOpensTheShop()
	{
		using (Launch game = new Launch("1-0-0-0-0-2"))
		{
			// Outside a round both items only log a message. Inside a round, with none left, each
			// one opens the shop instead.
			game.Send("Canvas.HitRepeatButton", "Canvas.HitTimeAddButton");
			Assert.False(game.Shown("shopwindow"));
			Assert.Contains("游戏不在进行中", game.Log);
			string[] notes = game.Start();
			game.Send("Canvas.HitRepeatButton");
			Assert.True(game.Shown("shopwindow"));
			game.Send("Canvas.CloseShopButton", "Canvas.HitTimeAddButton");
			Assert.True(game.Shown("shopwindow"));
			game.Send("Canvas.CloseShopButton");
			// A wrong tap with 2 hearts ends the round and leaves 1 heart. Retrying then opens the
			// shop rather than the round.
			game.Tap(Launch.Other(notes[0]));
			Assert.True(game.Shown("GameoverReset"));
			Assert.Contains("Sound: Loseaudio", game.Log);
			Assert.Equal("icon_heart_dimmed", game.Sprite("xin_1"));
			game.Send("Canvas.GameoverRepeat");
			Assert.True(game.Shown("shopwindow"));
			Assert.Equal("1-0-0-0-0-1", game.Save);
		}
	}

	[Fact]
	public void RetryAfterLosingSpendsALife()
	{
		using (Launch game = new Launch())
		{
			string[] notes = game.Start();
			// 21 seconds runs the clock out. Retry spends a heart (6 becomes 5), keeps the same
			// notes and restarts the clock, which reads 19 seven seconds later.
			game.Wait(21);
			Assert.True(game.Shown("GameoverReset"));
			game.Send("Canvas.GameoverRepeat");
			Assert.False(game.Shown("GameoverReset"));
			Assert.Equal(5, playlist.xincount);
			Assert.Equal("icon_heart_dimmed", game.Sprite("xin_5"));
			Assert.Equal(string.Join("-", notes), game.Text("debug"));
			game.Wait(7);
			Assert.Equal("19", game.Text("DaoJiTime"));
			Assert.False(game.Shown("GameoverReset"));
		}
	}

	[Fact]
	public void ProgressIsReadBackAtTheNextLaunch()
	{
		string save;
		using (Launch game = new Launch())
		{
			// In order: a wrong tap (5 hearts), a replay (2 left), added time (2 left), a right
			// tap (10 coins, 10 score), then HitNext to level 2. The next launch shows all of it.
			string[] notes = game.Start();
			game.Tap(Launch.Other(notes[0]));
			game.Send("Canvas.HitRepeatButton");
			game.Wait(5.5f);
			game.Send("Canvas.HitTimeAddButton");
			game.Tap(notes[0]);
			game.Send("Canvas.HitNext");
			save = game.Save;
		}
		using (Launch game = new Launch(save))
		{
			game.Send("show");
			Assert.Equal("2-10-2-2-10-5", save);
			foreach (string shown in new[] { "LevelText: Level: 2", "CoinText: 10", "RepaiirdTime: x2", "TimeCount: x2", "scoreText: 10" })
				Assert.Contains("Text " + shown + "\n", game.Log);
			Assert.Equal(5, playlist.xincount);
		}
		// A save with 1 heart is raised to 2 at launch and written back.
		using (Launch game = new Launch("3-0-1-1-0-1"))
		{
			Assert.Equal(2, playlist.xincount);
			Assert.Equal("3-0-1-1-0-2", game.Save);
		}
	}

	[Fact]
	public void BackToLevelOneKeepsTheOtherCounters()
	{
		using (Launch game = new Launch("7-30-2-1-40-4"))
		{
			// CleanAllSave sets only the level field back to 1. The level label follows a frame
			// later.
			game.Send("Canvas.CleanAllSave");
			Assert.Equal("1-30-2-1-40-4", game.Save);
			game.Send("wait 0.1", "show");
			Assert.Contains("Text LevelText: Level: 1\n", game.Log);
		}
	}

	[Fact]
	public void TheThreeTwoOneLabelCountsDown()
	{
		using (Launch game = new Launch())
		{
			List<string> shown = new List<string>();
			// The label steps 3, 2, 1 and then goes empty, one step per second.
			game.Send("DaoshuText.BegainDaoshu");
			for (int i = 0; i < 4; i++, game.Wait(1))
				shown.Add(game.Text("DaoshuText"));
			Assert.Equal(new[] { "3", "2", "1", "" }, shown);
		}
	}
}
