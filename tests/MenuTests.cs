/*
 * Checks the MainMenu scene, which the first test reads without loading anything, and the paths
 * from it into the briefing. Prefs set before a command, such as Animal_3 or 2_Level_2, stand for
 * progress saved earlier.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The main menu scene: sound settings, the main menu, the animal and the level selection.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void TheFirstRunTurnsMusicAndSoundOnAndTheTogglesSaveThem()
	{
		Assert.True(Shown<Toggle>("Music").isOn && Shown<Toggle>("Sound").isOn);
		Assert.Equal(1, Printed("play music"));
		// Turning music off saves 0 and pauses it; turning it back on saves 1 and plays it a
		// second time.
		Do("toggle Music");
		Assert.Equal(0, Pref("music"));
		Assert.Equal(1, Printed("pause music"));
		Do("toggle Music", "toggle Sound");
		Assert.Equal(1, Pref("music"));
		Assert.Equal(2, Printed("play music"));
		Assert.Equal(0, Pref("sound"));
	}

	[Fact]
	public void SoundOffSilencesEveryClickTypingTickAndBullet()
	{
		// wait 21 in GamePlay goes past the point where the 30-second timer starts ticking.
		Do("toggle Sound", "click Play", "click Stag", "load LoadingScene5", "wait 3", "load GamePlay", "wait 21", "load Wave", "wait 0.1");
		Assert.Equal(0, Printed("play click") + Printed("play typing") + Printed("play tick") + Printed("play bullet"));
	}

	[Fact]
	public void StoredSettingsOutliveTheFirstRunAndOtherScenesOnlyApplyMusic()
	{
		// Reloading MainMenu reads the saved settings, with both toggles off and the music
		// stopped; GamePlay stops it again.
		Do("toggle Music", "toggle Sound", "load MainMenu");
		Assert.False(Shown<Toggle>("Music").isOn || Shown<Toggle>("Sound").isOn);
		Assert.Equal(1, Printed("stop music"));
		Do("load GamePlay");
		Assert.Equal(2, Printed("stop music"));
	}

	[Fact]
	public void PlayOpensTheAnimalMenusAndRateAndMoreTheirStorePages()
	{
		Assert.Equal(2, Pref("Level"));
		Do("click Rate", "click More");
		// Rate and More each open one Play Store page.
		Assert.Equal(2, Engine.printed.FindAll(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")).Count);
		Do("click Play");
		Assert.Equal(1, Printed("Tappx: interstitial"));
		Assert.True(Shows("SelectAnimal") && Shows("AnimalPanel"));
		Assert.False(Shows("MainMenu"));
	}

	[Fact]
	public void EscapeQuitsOnlyFromTheMainMenu()
	{
		// Escape is held for one frame in each scene; only MainMenu quits.
		Do("load GamePlay", "key Escape", "load Wave", "key Escape");
		Assert.False(Engine.quit);
		Do("load MainMenu", "key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AnOpenAnimalIsChosenAndOpensTheLevelSelection()
	{
		PlayerPrefs.SetInt("Animal_3", 1);
		Do("click Play");
		// Stag is always open and Boar is open through Animal_3; Bear, with Animal_2 unset, stays
		// locked, so its click is ignored.
		Assert.False(Locked("Stag") || Locked("Boar"));
		Assert.True(Locked("Bear"));
		Do("click Bear");
		Assert.True(Shows("SelectAnimal"));
		Do("click Boar");
		Assert.Equal(3, Pref("SelectAnimal"));
		Assert.True(Shows("SelectLevel") && Shows("LevelPanel"));
		Assert.False(Shows("SelectAnimal") || Shows("AnimalPanel"));
	}

	[Fact]
	public void ALevelShowsLoadingThenTheAdThenTheBriefing()
	{
		PlayerPrefs.SetInt("Animal_2", 1);
		PlayerPrefs.SetInt("2_Level_2", 1);
		Do("click Play", "click Bear", "wait 0.1");
		Assert.Equal("BearMap", Shown<Image>("SelectLevel").sprite.name);
		Assert.False(Locked("0") || Locked("2"));
		Assert.True(Locked("1"));
		// Button "2" is open through 2_Level_2; the ad comes at 2 seconds and the briefing only
		// after about 3.
		Do("click 2");
		Assert.Equal(2, Pref("LevelLoaded"));
		Assert.True(Shows("Loading"));
		Do("wait 2");
		Assert.Equal(1, Printed("AdMob: show interstitial"));
		Assert.Equal("MainMenu", Scene);
		Do("wait 1.1");
		Assert.Equal("LoadingScene5", Scene);
	}

	[Fact]
	public void BackReturnsToTheAnimalSelection()
	{
		Do("click Play", "click Stag", "click Back");
		Assert.True(Shows("SelectAnimal") && Shows("AnimalPanel"));
		Assert.False(Shows("SelectLevel") || Shows("LevelPanel"));
	}

	[Fact]
	public void ALevelButtonOfItsOwnIsOpenAsItsKeySaysLoadsAndGoesBack()
	{
		PlayerPrefs.SetInt("SelectAnimal", 2);
		// A level button built by hand, active and without a parent, so it shows while
		// SelectLevel, with its own "4" button, stays hidden.
		GameObject button = new GameObject("4");
		button.AddComponent<Button>();
		LevelManager level = button.AddComponent<LevelManager>();
		level.btnSound = Shown<UIController>("UIController").btnSound;
		Do("click Play", "wait 0.1");
		Assert.Equal(1, Pref("2_Level_1"));
		Assert.True(Locked("4"));
		level.BtnBack();
		Assert.True(Shows("SelectAnimal"));
		Assert.False(Shows("AnimalPanel"));
		// Unlike a SelectLevel button, which waits about 3 seconds, this load lands on the next
		// frame.
		level.LevelLoad(4);
		Assert.Equal(4, Pref("LevelLoaded"));
		Do("wait 0.1");
		Assert.Equal("LoadingScene5", Scene);
	}
}
