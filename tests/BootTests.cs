/*
 * Checks what a bare launch shows and writes. With no files it saves the defaults, and with a save
 * passed in, that save's level, coins and score reach their labels.
 */
using Xunit;

public class BootTests
{
	[Fact]
	public void FirstLaunchWritesTheDefaultsAndShowsLevelOne()
	{
		using (Launch game = new Launch())
		{
			game.Send("show");
			// The setting reads difficulty-language. The save reads level-coins-replays-time
			// items-score-hearts, so a first launch starts at level 1 with 0 coins, 3 of each
			// item, 0 score and 6 hearts.
			Assert.Equal("0-0", game.Setting);
			Assert.Equal("1-0-3-3-0-6", game.Save);
			Assert.Contains("Text LevelText: Level: 1\n", game.Log);
			Assert.Contains("Text CoinText: 0\n", game.Log);
			Assert.Contains("Text clockTime: Count Down\n", game.Log);
			Assert.Contains("Text easytext: Easy\n", game.Log);
		}
	}

	[Fact]
	public void ALaunchShowsTheSavedProgress()
	{
		using (Launch game = new Launch("4-250-1-2-60-5"))
		{
			game.Send("show");
			Assert.Contains("Text LevelText: Level: 4\n", game.Log);
			Assert.Contains("Text CoinText: 250\n", game.Log);
			Assert.Contains("Text scoreText: 60\n", game.Log);
		}
	}
}
