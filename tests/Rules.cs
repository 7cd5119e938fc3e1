/*
 * Checks the edge cases the jobs depend on: unlock counts, overlapping flags and lists, ads turned
 * off, loading thresholds and triggers from objects other than the player.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on, where a fault could hide.</summary>
public class Rules : Play
{
	[Fact]
	public void UnlocksAreNeverLoweredAndTheLastLevelUnlocksNothing()
	{
		// Completing level 3 with 5 already unlocked keeps 5 rather than lowering it to 4.
		// Completing level 10 keeps 10, and asking for the next level from there returns to
		// MainMenu.
		PlayerPrefs.SetInt("LevelsUnlocked", 5);
		Load(3, "wait 0.1", "call UIController LevelComlete");
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
		PlayerPrefs.SetInt("LevelsUnlocked", 10);
		Load(10, "wait 0.1", "call UIController LevelComlete");
		Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlocked"));
		Do("call UIController LoadNextLevel", "set LoadingSlider Slider.value 1", "call UIController loadingmethod", "wait 2.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ACompletionDuringTheFailedDelayIsIgnored()
	{
		// At 59.6 seconds the clock has run out, so reaching the finish during the delay before
		// the failed panel must not complete the level.
		Load(1, "wait 0.1", Started, "wait 59.5", "enter FinishZone ThirdPersonController", "wait 5");
		Assert.True(Find("LevelFailedP").activeSelf);
		Assert.False(Find("LevelCompleteP").activeSelf);
	}

	[Fact]
	public void AZoneWithBothFlagsOnlyCompletes()
	{
		// A finish zone that also carries the time flag completes without the bonus: the clock
		// freezes at 00:59 and no particle shows.
		Load(1, "wait 0.1", Started, "set FinishZone PointOfInterest.timeincrease true", "enter FinishZone ThirdPersonController", "wait 4.1");
		Assert.Equal("00:59", Get<Text>("TimerText").text);
		Assert.False(Find("TimerParticle").activeSelf);
		Assert.True(Find("LevelCompleteP").activeSelf);
	}

	[Fact]
	public void AnObjectInBothCutsceneListsEndsDisabled()
	{
		Load(1, "wait 0.1", Started);
		// InGameUI is placed in the disable list as well. After the cutscene it stays off, so
		// disabling wins, while ThirdPersonHUD still ends active.
		Get<EndCutscene>("EndCutscene").DisableAfterCutscene = new[] { Find("InGameUI"), Find("BriefPanel") };
		Do("call UIController EnableGameobject EndCutscene", "wait 5.1");
		Assert.False(Find("InGameUI").activeSelf);
		Assert.True(Find("ThirdPersonHUD").activeSelf);
	}

	[Fact]
	public void PauseShowsNoInterstitialWhenAdsAreOff()
	{
		PlayerPrefs.SetInt("ShowAds", 0);
		Load(1, "wait 0.1", Started, "call UIController PauseGame");
		Assert.True(Find("PausePanel").activeSelf);
		Assert.DoesNotContain("Interstitial ad: Pause", log.ToString());
	}

	[Fact]
	public void ADetectedGuardIsLeftAloneByThePoliceStop()
	{
		// Once Guard1 has seen the player, entering the stop leaves it circling at 1000 health,
		// while undetected Guard2 still drops to 10.
		Load(1, "wait 0.1", Started, "enter Guard1 ThirdPersonController");
		Assert.True(Find("AlarmSound").activeSelf && Find("AlarmLights").activeSelf && Find("DetectedSplash").activeSelf);
		Do("enter PoliceStop ThirdPersonController", "wait 0.1");
		Assert.True(Get<RunCirclesNavMesh>("Guard1").enabled);
		Assert.Equal(1000, Get<HealthManager>("Guard1").health);
		Assert.Equal(10, Get<HealthManager>("Guard2").health);
	}

	[Fact]
	public void NothingLoadsBeforeTheLoadingSliderIsFull()
	{
		// loadingmethod must load nothing while the slider is below 1, even at 0.99.
		Load(2, "wait 0.1", Started, "call UIController Restart", "call UIController loadingmethod", "wait 3");
		Assert.False(Find("LevelStartPanel").activeSelf);
		Do("set LoadingSlider Slider.value 0.99", "call UIController loadingmethod", "wait 3");
		Assert.False(Find("LevelStartPanel").activeSelf);
	}

	[Fact]
	public void TriggersByAnyoneButThePlayerChangeNothing()
	{
		// Character2 entering every trigger must leave the level, the zone, the alarm and the
		// guards as they were.
		Load(1, "wait 0.1", Started, "enter FinishZone Character2", "enter TimeBonusZone Character2", "enter Guard1 Character2", "enter PoliceStop Character2", "wait 5");
		Assert.False(Find("LevelCompleteP").activeSelf);
		Assert.True(Find("TimeBonusZone").activeSelf);
		Assert.False(Find("AlarmSound").activeSelf);
		Assert.Equal(1000, Get<HealthManager>("Guard2").health);
	}
}
