/*
 * Plays GamePlay and the briefing scene through command lines such as load, wait, set and click,
 * then checks what shows, what is printed and which PlayerPrefs change. Each test first sets the
 * animal and level prefs it needs, and wait steps time in frames of 0.1 seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The briefing and the hunt of a level, with its menus.
/// </summary>
public class HuntTests : Play
{
	[Fact]
	public void TheBriefingTypesTheObjectiveThenOpensLetsPlay()
	{
		// Animal 4 is Wolf; after the 10 frames of wait 1, the objective is expected to hold its
		// first 10 characters, with LetsPlay still locked.
		PlayerPrefs.SetInt("SelectAnimal", 4);
		Do("load LoadingScene5", "wait 1");
		Assert.True(Shows("Wolf"));
		Assert.Equal("Kill 1 Wol", Shown<Text>("Objective").text);
		Assert.True(Locked("LetsPlay"));
		// The click while locked does nothing; the full text has 26 characters, and 26 typing
		// sounds are expected.
		Do("click LetsPlay", "wait 2");
		Assert.Equal("Kill 1 Wolf in 30 seconds ", Shown<Text>("Objective").text);
		Assert.Equal(26, Printed("play typing"));
		Do("click LetsPlay", "wait 0.1");
		Assert.Equal("GamePlay", Scene);
	}

	/// <summary>
	/// Level 1 asks for one head shot in 30 seconds; level 7 asks for four kills with three head
	/// shots in 120 seconds.
	/// </summary>
	[Theory]
	[InlineData(1, "Kill 1 Stag with Head shot in 30 seconds ")]
	[InlineData(7, "Kill 4 Stag with 3 Head shot in 120 seconds ")]
	public void TheObjectiveNamesTheHeadShots(int level, string objective)
	{
		PlayerPrefs.SetInt("SelectAnimal", 1);
		PlayerPrefs.SetInt("LevelLoaded", level);
		Do("load LoadingScene5", "wait 5");
		Assert.Equal(objective, Shown<Text>("Objective").text);
	}

	[Fact]
	public void AWonHuntUnlocksTheNextLevelAndAfterLevelFiveTheNextAnimal()
	{
		PlayerPrefs.SetInt("SelectAnimal", 2);
		PlayerPrefs.SetInt("LevelLoaded", 3);
		Do("load GamePlay", "wait 0.1");
		Assert.Equal(2, Enumerable.Range(1, 8).Count(i => Shows("Bear" + i)));
		Assert.Equal("01:00", Shown<Text>("Timer").text);
		Assert.Equal("0 / 2", Shown<Text>("Target").text);
		Do("set GameController ishit true", "wait 0.1");
		Assert.True(Shows("HitText"));
		Do("wait 2");
		Assert.False(Shows("HitText"));
		Assert.Equal("00:57", Shown<Text>("Timer").text);
		// Two kills with one head shot end the level: the menu is still hidden after 30 frames and
		// shows on the 31st.
		Do("set GameController targetCounter 2", "set GameController headShotCounter 1", "wait 3");
		Assert.False(Shows("LevelComplete_Menu"));
		Do("wait 0.1");
		Assert.True(Shows("LevelComplete_Menu"));
		Assert.False(Shows("HUD"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Printed("AdMob: show interstitial"));
		// Winning level 3 of animal 2 opens key 2_Level_4 but not animal 3; winning level 4 opens
		// 2_Level_5 and Animal_3.
		Assert.Equal(1, Pref("2_Level_4"));
		Assert.Equal(0, Pref("Animal_3"));
		PlayerPrefs.SetInt("LevelLoaded", 4);
		Do("load GamePlay", "wait 0.1", "set GameController targetCounter 2", "set GameController headShotCounter 2", "wait 3.1");
		Assert.Equal(1, Pref("2_Level_5"));
		Assert.Equal(1, Pref("Animal_3"));
	}

	[Fact]
	public void TimeUpLosesWithATickEachSecondBelowEleven()
	{
		PlayerPrefs.SetInt("SelectAnimal", 1);
		// With a 30-second timer there is no tick by 18.5 seconds; by 30.1 seconds it reads 00:00
		// after 11 ticks, and the fail menu shows 2 seconds later.
		Do("load GamePlay", "wait 18.5");
		Assert.Equal(0, Printed("play tick"));
		Do("wait 11.6");
		Assert.Equal("00:00", Shown<Text>("Timer").text);
		Assert.Equal(11, Printed("play tick"));
		Do("wait 2");
		Assert.True(Shows("LevelFail_Menu"));
		Assert.False(Shows("HUD"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Printed("level over0"));
	}

	[Fact]
	public void AnAttackLosesWithItsSoundAndTheHitOverlay()
	{
		PlayerPrefs.SetInt("SelectAnimal", 5);
		Do("load GamePlay", "wait 0.1", "set GameController isAttack true", "wait 0.1");
		Assert.True(Shown<Image>("Hit").enabled);
		Assert.Equal(1, Printed("play FoxAttack"));
		Do("wait 2");
		Assert.True(Shows("LevelFail_Menu"));
		Assert.False(Shown<Image>("Hit").enabled);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TooFewHeadShotsLoseAndEitherEndingStartsOnce()
	{
		PlayerPrefs.SetInt("SelectAnimal", 1);
		PlayerPrefs.SetInt("LevelLoaded", 1);
		Do("load GamePlay", "wait 0.1", "set GameController targetCounter 1", "wait 2.1");
		Assert.True(Shows("LevelFail_Menu"));
		Assert.Equal(1, Printed("level over0"));
		Assert.Equal(0, Pref("1_Level_2"));
		// Here the win is set before the attack, and only the win is expected: the complete menu,
		// no fail menu and no attack sound.
		Do("load GamePlay", "wait 0.1", "set GameController targetCounter 1", "set GameController headShotCounter 1", "wait 0.1", "set GameController isAttack true", "wait 3.1");
		Assert.True(Shows("LevelComplete_Menu"));
		Assert.False(Shows("LevelFail_Menu"));
		Assert.Equal(1, Printed("level complete1"));
		Assert.Equal(0, Printed("play StagAttack"));
	}

	[Fact]
	public void PauseFreezesTheHuntUntilResumeAndIsIgnoredWhileAMenuShows()
	{
		Do("load GamePlay", "wait 0.1", "click Pause");
		Assert.True(Shows("Pause_Menu"));
		Assert.False(Shows("HUD"));
		Assert.Equal(0, Time.timeScale);
		// Five seconds at timeScale 0 do not move the timer, which reads 00:29 after resuming.
		Do("wait 5", "click Resume", "wait 0.1");
		Assert.False(Shows("Pause_Menu"));
		Assert.Equal("00:29", Shown<Text>("Timer").text);
		Assert.Equal(1, Time.timeScale);
		Do("set GameController isAttack true", "wait 2.1");
		// Called directly, since a click command finds only active objects.
		Shown<UIController>("UIController").BtnControl("Pause");
		Assert.False(Shows("Pause_Menu"));
	}

	/// <summary>
	/// Columns are the ending, the button, the Levelup pref, the expected scene and the expected
	/// LevelLoaded; Next goes to the level 1 briefing unless Levelup is 8, which returns to the
	/// main menu with level 0.
	/// </summary>
	[Theory]
	[InlineData("click Pause", "Retry", 0, "LoadingScene5", 0)]
	[InlineData("click Pause", "Main", 0, "MainMenu", 0)]
	[InlineData("set GameController isAttack true", "Retry", 0, "LoadingScene5", 0)]
	[InlineData("set GameController isAttack true", "Main", 0, "MainMenu", 0)]
	[InlineData("set GameController targetCounter 1", "Next", 0, "LoadingScene5", 1)]
	[InlineData("set GameController targetCounter 1", "Next", 8, "MainMenu", 0)]
	[InlineData("set GameController targetCounter 1", "Main", 0, "MainMenu", 0)]
	[InlineData("set GameController targetCounter 1", "Retry", 0, "LoadingScene5", 0)]
	public void EachMenuButtonLeadsToItsScene(string ending, string button, int levelup, string scene, int level)
	{
		PlayerPrefs.SetInt("Levelup", levelup);
		Do("load GamePlay", "wait 0.1", ending, "wait 3.2", "click " + button, "wait 0.1");
		Assert.Equal(scene, Scene);
		Assert.Equal(level, Pref("LevelLoaded"));
	}
}
