/*
 * Plays the game through text events the way a player would, one test per feature, and checks what
 * the player would see. Every test starts from the fresh engine that Play sets up. It loads a
 * scene by build index, then alternates Do calls with assertions on scene objects, Time.timeScale,
 * PlayerPrefs and the captured console log. Waits are often split around a deadline, such as 1.9
 * then 0.2 seconds, so a test pins when something happens and not only that it happens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

/// <summary>One test a job, played as the player plays it.</summary>
public class Jobs : Play
{
	[Fact]
	public void SplashShowsTheInterstitialThenTheMainPanel()
	{
		// The interstitial must be absent after 1.9 seconds and present by 2.1, so it fires inside
		// that window; by 6.1 seconds the main panel has replaced the loader.
		Load(0, "wait 1.9");
		Assert.DoesNotContain("Interstitial ad: MainMenu", log.ToString());
		Do("wait 0.2");
		Assert.Contains("Interstitial ad: MainMenu", log.ToString());
		Do("wait 4");
		Assert.True(Find("MainPanel").activeSelf);
		Assert.False(Find("Loading").activeSelf);
	}

	[Fact]
	public void MainMenu()
	{
		// With three levels stored as unlocked, button three is enabled and button four is not, so
		// the stored count is the highest playable level.
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		Load(0, "wait 0.1");
		Assert.Contains("Analytics screen: MainMenu", log.ToString());
		Assert.True(Get<Button>("LevelButton3").interactable);
		Assert.False(Get<Button>("LevelButton4").interactable);
		Do("call Menu Play");
		Assert.True(Find("LevelSelectionPanel").activeSelf);
		Assert.Contains("Interstitial ad: LevelSelection", log.ToString());
		Do("call Menu BackToMainPanel");
		Assert.True(Find("MainPanel").activeSelf && Find("Logo").activeSelf);
		// More and Rate must each log their own OpenURL line; only the start of each address is
		// compared.
		Do("call Menu More", "call Menu Rate");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer", log.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/details", log.ToString());
		// Filling the loading bar by hand skips its progress, and the splash must then be gone 4.1
		// seconds later.
		Do("set LoadingBar Slider.value 1", "wait 4.1");
		Assert.False(Find("LoadingSplash").activeSelf);
	}

	[Fact]
	public void LevelSelectionLoadsTheLevelOnceTheBarIsFull()
	{
		Load(0, "wait 0.1", "call Menu Play", "call Menu LoadParticularLevel 3");
		Assert.True(Find("LevelLoadingSplash").activeSelf);
		// With an empty bar, Checkloadcomplete loads nothing even after 3 seconds; with the bar
		// full, Level 3 loads between 1.9 and 2.1 seconds after the check.
		Do("call Menu Checkloadcomplete", "wait 3");
		Assert.Equal(0, Application.loadedLevel);
		Do("set LevelLoadingBar Slider.value 1", "call Menu Checkloadcomplete", "wait 1.9");
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal("Level 3", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartAndHints()
	{
		// Until StartLevel runs, the level is held at timeScale 0 behind its start panel; Started
		// followed by HintOk resumes play at 1.
		Load(1, "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("LevelStartPanel").activeSelf);
		Do(Started, "call UIController HintOk");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("InGameUI").activeSelf);
		Assert.False(Find("LevelStartPanel").activeSelf || Find("BriefPanel").activeSelf);
		// A lockpick hint pauses play again; after it is closed, TimeSet 2 shows the scale can be
		// set above normal speed.
		Do("call UIController ShowLockpickHint StopHint1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("StopHint1").activeSelf);
		Do("call UIController LockpickHintOK StopHint1", "call UIController TimeSet 2");
		Assert.Equal(2, Time.timeScale);
		Assert.False(Find("StopHint1").activeSelf);
		Do("call UIController EnableGameobject StopHint2", "call UIController DisableGameobject Image (1)");
		Assert.True(Find("StopHint2").activeSelf && !Find("Image (1)").activeSelf);
	}

	[Fact]
	public void LevelClockRunsOutToTheFailedPanel()
	{
		// At 37.5 seconds after loading, the clock reads 00:22 in red with the tick sound on. By
		// 59.5 seconds the explosion shows, and within 2 more seconds the failed panel, a paused
		// scale and an advertisement follow.
		Load(1, "wait 0.1", Started, "wait 37.4");
		Assert.Equal("00:22", Get<Text>("TimerText").text);
		Assert.Equal(Color.red, Get<Text>("TimerText").color);
		Assert.True(Find("TimerTickSound").activeSelf);
		Do("wait 22");
		Assert.True(Find("Explosion").activeSelf);
		Do("wait 2");
		Assert.True(Find("LevelFailedP").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Advertisement shown", log.ToString());
	}

	[Fact]
	public void PunchesAndShotsDefeatTheGuards()
	{
		Load(1, "wait 0.1", Started, "enter ThirdPersonController Guard1");
		// Ninety-nine full punches leave Guard1 standing, and the hundredth PunchDown knocks it
		// out, so the guard falls on exactly that press; the count then reads 1 / 2.
		for (int i = 0; i < 99; i++) Do("call UIController PunchDown", "call UIController PunchUp");
		Assert.True(Find("Guard1").activeSelf);
		Do("call UIController PunchDown");
		Assert.False(Find("Guard1").activeSelf);
		Assert.Equal("1 / 2", Get<Text>("EnemyCount").text);
		// Ten shots take down the second guard. With both guards down, the complete panel shows
		// within 2.1 seconds.
		Do("exit ThirdPersonController Guard1", "enter ThirdPersonController Guard2");
		for (int i = 0; i < 10; i++) Do("call UIController FireButton");
		Assert.False(Find("Guard2").activeSelf);
		Assert.Equal("2 / 2", Get<Text>("EnemyCount").text);
		Do("wait 2.1");
		Assert.True(Find("LevelCompleteP").activeSelf);
	}

	[Fact]
	public void TreesBreakOnTheFourthHitAndCountTheWood()
	{
		Load(1, "wait 0.1", Started, "enter ThirdPersonController Tree1");
		// The Arrow's yaw is 90 degrees before any tree breaks and 0 after the first one does; the
		// last argument compares to three decimal places.
		Assert.Equal(90, Find("Arrow").transform.eulerAngles.y, 3);
		// Three punches leave Tree1 standing, and the next batch breaks it. Breaking spawns a
		// BrokenTree clone at x 10, plays Tree1's audio and shows the wood popup with 1 / 2.
		for (int i = 0; i < 3; i++) Do("call UIController PunchDown");
		Assert.True(Find("Tree1").activeSelf);
		Do("call UIController PunchDown", "call UIController PunchDown", "call UIController PunchDown", "wait 0.1");
		Assert.False(Find("Tree1").activeSelf);
		Assert.Equal(10, Find("BrokenTree(Clone)").transform.position.x);
		Assert.True(Get<AudioSource>("Tree1").isPlaying);
		Assert.True(Find("WoodPopup").activeSelf);
		Assert.Equal("1 / 2", Get<Text>("WoodText").text);
		Assert.Equal(0, Find("Arrow").transform.eulerAngles.y, 3);
		Do("exit ThirdPersonController Tree1", "enter ThirdPersonController Tree2");
		// Tree2 takes the same four punches; with both trees down, the complete panel appears
		// within 2.1 seconds.
		for (int i = 0; i < 4; i++) Do("call UIController PunchDown");
		Assert.Equal("2 / 2", Get<Text>("WoodText").text);
		Do("wait 2.1");
		Assert.True(Find("LevelCompleteP").activeSelf);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextAndLoadsIt()
	{
		// Reaching the finish in level 3 raises LevelsUnlocked to 4 within 4.1 seconds, pauses
		// play and shows an advertisement.
		Load(3, "wait 0.1", Started, "enter FinishZone ThirdPersonController", "wait 4.1");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.True(Find("LevelCompleteP").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Advertisement shown", log.ToString());
		// LoadNextLevel and Restart both need the slider filled and loadingmethod called before
		// the scene changes. Level 4 then loads within 2.1 seconds, and Restart reloads that same
		// level.
		Do("call UIController LoadNextLevel", "set LoadingSlider Slider.value 1", "call UIController loadingmethod", "wait 2.1");
		Assert.Equal("Level 4", Application.loadedLevelName);
		Do("call UIController Restart", "set LoadingSlider Slider.value 1", "call UIController loadingmethod", "wait 2.1");
		Assert.Equal("Level 4", Application.loadedLevelName);
		// Back in the menu, the new unlock makes button four playable.
		Do("call UIController BackToMM", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Get<Button>("LevelButton4").interactable);
	}

	[Fact]
	public void PauseAndResume()
	{
		// Pausing sets the scale to 0, swaps InGameUI for the pause panel, disables the camera's
		// AudioListener and requests an interstitial. Resuming restores the scale, the UI and the
		// listener.
		Load(1, "wait 0.1", Started, "call UIController PauseGame");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("PausePanel").activeSelf);
		Assert.False(Find("InGameUI").activeSelf);
		Assert.False(Get<AudioListener>("Main Camera").enabled);
		Assert.Contains("Interstitial ad: Pause", log.ToString());
		Do("call UIController ResumeGame");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("InGameUI").activeSelf && Get<AudioListener>("Main Camera").enabled);
	}

	[Fact]
	public void FirstAndThirdPersonSwitch()
	{
		// The first Playerchange shows the first-person rig, the pistol and the HUD and hides the
		// three third-person objects; the second call reverses this. activeInHierarchy is used
		// where a parent could still be hidden.
		Load(1, "wait 0.1", Started, "call GameManager Playerchange");
		Assert.True(Find("FirstPersonRig").activeInHierarchy);
		Assert.True(Find("Pistol").activeInHierarchy);
		Assert.False(Find("ThirdPersonController").activeSelf || Find("ThirdPersonCamera").activeSelf || Find("ThirdPersonHUD").activeSelf);
		Assert.True(Find("FirstPersonHUD").activeSelf);
		Do("call GameManager Playerchange");
		Assert.False(Find("Pistol").activeSelf);
		Assert.False(Find("FirstPersonRig").activeSelf);
		// After switching back, the rig is still a child of ThirdPersonController.
		Assert.Equal("ThirdPersonController", Find("FirstPersonRig").transform.parent.gameObject.name);
		Assert.True(Find("ThirdPersonController").activeInHierarchy && Find("ThirdPersonCamera").activeSelf && Find("ThirdPersonHUD").activeSelf);
	}

	[Fact]
	public void LightningFlashesInRainLevelsWhilePaused()
	{
		// StartLevel is never called, so the level stays at timeScale 0. Ten seconds are sampled
		// in 0.02 second steps: the ambient light must turn white at least once and end grey.
		Load(1);
		bool flashed = false;
		for (int i = 0; i < 500; i++) {
			Do("wait 0.02");
			flashed |= RenderSettings.ambientLight.Equals(Color.white);
		}
		Assert.True(flashed);
		Assert.Equal(Color.grey, RenderSettings.ambientLight);
	}

	[Fact]
	public void FinishZoneAndTimeBonus()
	{
		// Entering the bonus zone twice must add time only once: about a second in, the clock
		// reads 01:29 and the particle shows.
		Load(1, "wait 0.1", Started, "enter TimeBonusZone ThirdPersonController", "enter TimeBonusZone ThirdPersonController", "wait 0.9");
		Assert.Equal("01:29", Get<Text>("TimerText").text);
		Assert.True(Find("TimerParticle").activeSelf);
		// Finishing freezes the clock at 01:29, shows the flag and lights and hides the 2D arrow.
		// The complete panel appears between 3.9 and 4.1 seconds later.
		Do("enter FinishZone ThirdPersonController", "wait 3.9");
		Assert.Equal("01:29", Get<Text>("TimerText").text);
		Assert.True(Find("FinishFlag").activeSelf && Find("FinishLights").activeSelf);
		Assert.False(Find("Arrow2D").activeSelf);
		Assert.False(Find("LevelCompleteP").activeSelf);
		Do("wait 0.2");
		Assert.True(Find("LevelCompleteP").activeSelf);
	}

	[Fact]
	public void PoliceStopHoldsTheGuardsWhileThePlayerStays()
	{
		// A quick exit and re-entry must still hold the guards. After 1.5 seconds inside, both aim
		// at Waypoint1, stop circling and have health 10.
		Load(1, "wait 0.1", Started, "enter PoliceStop ThirdPersonController", "exit PoliceStop ThirdPersonController", "wait 1", "enter PoliceStop ThirdPersonController", "wait 1.5");
		foreach (string guard in new[] { "Guard1", "Guard2" }) {
			Assert.Equal("Waypoint1", Get<AICharacterControl>(guard).target.gameObject.name);
			Assert.False(Get<RunCirclesNavMesh>(guard).enabled);
			Assert.Equal(10, Get<HealthManager>(guard).health);
		}
		Assert.True(Get<TweenScale>("Image (1)").enabled && Find("StopHint1").activeSelf);
		// After 12 more seconds, Guard1 stands on Waypoint1.
		Do("wait 12");
		Assert.Equal(0, Vector3.Distance(Find("Guard1").transform.position, Find("Waypoint1").transform.position), 3);
		// Leaving releases the guards within 2.1 seconds: the hint hides, the target becomes
		// Waypoint2 and health returns to 1000. With sendback set, a brief visit leaves Guard1 not
		// circling and still aimed at Waypoint2.
		Do("exit PoliceStop ThirdPersonController", "wait 2.1");
		Assert.False(Find("StopHint1").activeSelf);
		Assert.Equal("Waypoint2", Get<AICharacterControl>("Guard1").target.gameObject.name);
		Assert.Equal(1000, Get<HealthManager>("Guard2").health);
		Do("set PoliceStop stop_police.sendback true", "enter PoliceStop ThirdPersonController", "exit PoliceStop ThirdPersonController", "wait 2.1");
		Assert.False(Get<RunCirclesNavMesh>("Guard1").enabled);
		Assert.Equal("Waypoint2", Get<AICharacterControl>("Guard1").target.gameObject.name);
	}

	[Fact]
	public void EnterAndExitTheCar()
	{
		Load(1, "wait 0.1", Started);
		// Both states run through the same assertions with the expected values flipped, so
		// entering and leaving the car must be exact inverses. This covers the HUDs, the car
		// script, drag of 0 or 1, the door collider, the tag, Character2's target, Character3's
		// stopping distance of 1 or 3, and which arrow shows.
		foreach (bool driving in new[] { true, false }) {
			Do(driving ? "call UIController EnableCar" : "call UIController DisableCar");
			Assert.Equal(driving, Find("CarHUD").activeSelf);
			Assert.Equal(!driving, Find("ThirdPersonHUD").activeSelf);
			Assert.Equal(driving, Get<MonoBehaviour>("Car").enabled);
			Assert.Equal(driving ? 0 : 1, Get<Rigidbody>("Car").drag);
			Assert.Equal(driving, Get<BoxCollider>("PassengerDoor").enabled);
			Assert.Equal(driving ? "PlayerCar" : "Car", Find("Car").tag);
			Assert.Equal(driving ? "PassengerDoor" : "ThirdPersonController", Get<AICharacterControl>("Character2").target.gameObject.name);
			Assert.Equal(driving ? 1 : 3, Get<NavMeshAgent>("Character3").stoppingDistance);
			Assert.Equal(driving, Find("Arrow").activeSelf);
			Assert.Equal(!driving, Find("Arrow2D").activeSelf);
		}
		Do("wait 0.1");
		Assert.Equal(-45, Find("Arrow2D").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void EndCutsceneEndsInTimeOrWhenClicked()
	{
		// Showing EndCutscene hides InGameUI. Left alone, it ends within 5 seconds and brings
		// InGameUI back without BriefPanel. The second Load reloads the level, and there Clicked
		// ends the cutscene at once.
		Load(1, "wait 0.1", Started, "call UIController EnableGameobject EndCutscene", "wait 0.1");
		Assert.False(Find("InGameUI").activeSelf);
		Do("wait 5");
		Assert.False(Find("EndCutscene").activeSelf);
		Assert.True(Find("InGameUI").activeSelf);
		Assert.False(Find("BriefPanel").activeSelf);
		Load(1, "wait 0.1", Started, "call UIController EnableGameobject EndCutscene", "wait 0.1", "call EndCutscene Clicked");
		Assert.False(Find("EndCutscene").activeSelf);
		Assert.True(Find("InGameUI").activeSelf);
	}

	[Fact]
	public void VideoAdRetriesInRealTimeUntilReady()
	{
		// StartLevel is never called, so timeScale stays 0, yet the ad shows between 1.9 and 2.1
		// seconds, so its retry timer counts unscaled time.
		Load(1, "call UnityAds ShowUnityVideo", "wait 1.9");
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("Advertisement shown", log.ToString());
		Do("wait 0.2");
		Assert.Contains("Advertisement shown", log.ToString());
	}
}
