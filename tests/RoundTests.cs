/*
 * Drives the wave round and the timer round through typed commands such as load, wait, send, set
 * and click, then checks which objects show, their text, the time scale and the saved prefs. Each
 * test starts from the fresh run that the Play base gives it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The wave round, with its menus and bullets, and the timer round.
/// </summary>
public class RoundTests : Play
{
	[Fact]
	public void TheLastKillOfTheWaveRaisesTheLevelAndShowsLevelUp()
	{
		Do("load Wave", "wait 0.1");
		// The loop sends 8 kills, so the counter reads 8 before the ninth.
		for (int kill = 1; kill < 9; kill++)
			Do("send GameManager EnemyCount 1");
		Assert.Equal("8", Shown<Text>("Kills").text);
		// The ninth kill raises Level to 3 at once, but LevelUp waits past 2.9 seconds.
		Do("send GameManager EnemyCount 1", "wait 2.9");
		Assert.Equal(3, Pref("Level"));
		Assert.False(Shows("LevelUp"));
		// After 3.1 seconds in all, the next kill message shows LevelUp, freezes time and restarts
		// the counter, so one kill reads 1.
		Do("wait 0.2", "send GameManager EnemyCount 1");
		Assert.True(Shows("LevelUp"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("1", Shown<Text>("Kills").text);
	}

	/// <summary>
	/// Levelup 1 needs 12 kills, 2 and 3 need 15, and 4 needs 18. Level 2 rises to 3, but level 4
	/// stays 4.
	/// </summary>
	[Theory]
	[InlineData(1, 12, 2, 3)]
	[InlineData(2, 15, 2, 3)]
	[InlineData(3, 15, 2, 3)]
	[InlineData(4, 18, 4, 4)]
	public void TheLevelupKeyPicksTheKillsAndOnlyTheNextLevelRises(int levelup, int kills, int level, int raised)
	{
		PlayerPrefs.SetInt("Levelup", levelup);
		PlayerPrefs.SetInt("Level", level);
		Do("load Wave", "wait 0.1");
		// This sends one kill short of the goal, so LevelUp must not show even after 3.1 seconds.
		for (int kill = 1; kill < kills; kill++)
			Do("send GameManager EnemyCount 1");
		Do("wait 3.1");
		Assert.False(Shows("LevelUp"));
		Do("send GameManager EnemyCount 1", "wait 3.1");
		Assert.True(Shows("LevelUp"));
		Assert.Equal(raised, Pref("Level"));
	}

	[Fact]
	public void DamageBelowZeroEndsTheGameOnce()
	{
		// A hit of 300 empties the slider without ending the game.
		Do("load Wave", "wait 0.1", "send GameManager CalculatePlayerHealth 300");
		Assert.Equal(0, Shown<Slider>("PlayerHealth").value);
		Assert.False(Shows("GameOver"));
		Assert.Equal(1, Time.timeScale);
		// Two more hits end the game, and the check below counts one spawned clone, so the end
		// runs once.
		Do("send GameManager CalculatePlayerHealth 1", "send GameManager CalculatePlayerHealth 1");
		Assert.True(Shows("GameOver"));
		Assert.Equal(1, Engine.objects.FindAll(o => o.name == "HeyzapAds(Clone)").Count);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void WavePauseFreezesUntilResume()
	{
		Do("load Wave", "wait 0.1", "click Pause");
		Assert.True(Shows("PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Do("click Resume");
		Assert.False(Shows("PauseMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Menu 3 with Levelup 6 sends Next to MainMenu instead of Wave.
	/// </summary>
	[Theory]
	[InlineData(1, 0, "Retry", "Wave")]
	[InlineData(1, 0, "Main", "MainMenu")]
	[InlineData(2, 0, "Retry", "Wave")]
	[InlineData(2, 0, "Main", "MainMenu")]
	[InlineData(3, 0, "Next", "Wave")]
	[InlineData(3, 6, "Next", "MainMenu")]
	[InlineData(3, 0, "Main", "MainMenu")]
	[InlineData(3, 0, "Retrys", "Wave")]
	public void EachWaveMenuButtonLeadsToItsScene(int menu, int levelup, string button, string scene)
	{
		PlayerPrefs.SetInt("Levelup", levelup);
		Do("load Wave", "wait 0.1", "send GameManager LoadMenu " + menu, "click " + button, "wait 0.1");
		Assert.Equal(scene, Scene);
		// LevelUp shows only when Next leads back into Wave.
		Assert.Equal(scene == "Wave" && button == "Next", Shows("LevelUp"));
	}

	[Fact]
	public void ABulletPlaysItsSoundWhenItAppears()
	{
		Do("load Wave", "wait 0.1");
		Assert.Equal(1, Printed("play bullet"));
	}

	[Fact]
	public void TheTimerRoundShowsTheHintThenCountsDownToGameOver()
	{
		// With a 20 second clock, the hint covers the first 3 seconds and hides the HUD.
		Do("load TimerLevel", "set Timer gameTime 20", "wait 0.1");
		Assert.True(Shows("Hint"));
		Assert.False(Shows("HUD"));
		Do("wait 3.1");
		Assert.False(Shows("Hint"));
		Assert.Equal("00:20", Shown<GUIText>("Time").text);
		Assert.Equal("Target 0/2", Shown<GUIText>("Target").text);
		// At 3.1 + 19.5 seconds the round still runs. One more second passes 23 seconds, and the
		// game is over.
		Do("wait 19.5");
		Assert.False(Shows("GameOver"));
		Do("wait 1");
		Assert.True(Shows("GameOver"));
		Assert.Equal(0, Printed("play attack"));
	}

	[Fact]
	public void TimeUpFlashesTheHitAndTheTargetCompletesTheRound()
	{
		// Forcing time up turns on the hit flash and plays the attack sound once.
		Do("load TimerLevel", "set Timer gameTime 20", "wait 3.1", "set Timer is_Timeup true", "wait 0.1");
		Assert.True(Shown<GUITexture>("Hit").enabled);
		Assert.Equal(1, Printed("play attack"));
		Do("wait 1");
		Assert.True(Shows("GameOver"));
		Assert.False(Shown<GUITexture>("Hit").enabled);
		// With the target met, LevelComplete appears between 2.9 and 3.1 seconds later.
		Do("load TimerLevel", "set Timer gameTime 20", "wait 3.1", "set Timer cur_target 2", "wait 2.9");
		Assert.False(Shows("LevelComplete"));
		Do("wait 0.2");
		Assert.True(Shows("LevelComplete"));
		Assert.True(Timer.is_completed);
	}
}
