using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, played as the player plays it.</summary>
public class Jobs : Play
{
	[Fact]
	public void LevelClockRunsOutToTheFailedPanel()
	{
		Load(1, "wait 0.1", "call UIController StartLevel", "wait 30");
		Assert.Equal("00:29", Get<Text>("TimerText").text);
		Do("wait 32");
		Assert.True(Find("Explosion").activeSelf);
		Assert.True(Find("LevelFailedP").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Advertisement shown", log.ToString());
	}
}
