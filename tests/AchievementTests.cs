/*
 * Checks the achievement counters and one-time unlocks by sending messages to the Achievements
 * object after a fresh App.Launch, then reading the IDs reported to App.Cloud.Achievements.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests
{
	/// <summary>
	/// UcitajPodatke is expected to restart each count. At threshold 50, 49 sends before it and 49
	/// after report nothing, and the next send reports the ID.
	/// </summary>
	[Theory]
	[InlineData("SkocioStatic", 50, "Jump50Static")]
	[InlineData("SkocioUnsteady", 25, "Jump25Unsteady")]
	[InlineData("PolomioPlatformu", 10, "Break10Platforms")]
	public void CountsUnlockAtTheirThresholdWithinOneGame(string count, int threshold, string id)
	{
		App.Launch();
		GameObject a = App.Obj("Achievements");
		for (int i = 1; i < threshold; i++) a.SendMessage(count);
		a.SendMessage("UcitajPodatke");
		for (int i = 1; i < threshold; i++) a.SendMessage(count);
		Assert.Empty(App.Cloud.Achievements);
		a.SendMessage(count);
		Assert.Equal(new[] { id }, App.Cloud.Achievements);
	}

	/// <summary>
	/// Height 1000 with no bones reports all three height marks and no bone mark; 99 and 99 report
	/// nothing.
	/// </summary>
	[Theory]
	[InlineData(99, 99, new string[0])]
	[InlineData(100, 100, new[] { "Reach100m", "Collect100Bones" })]
	[InlineData(1000, 0, new[] { "Reach100m", "Reach500m", "Reach1000m" })]
	public void ADeathUnlocksTheHeightsAndBonesReached(int height, int bones, string[] ids)
	{
		App.Launch();
		App.Obj("Achievements").GetComponent<Achievements>().Poginuo(height, bones);
		Assert.Equal(ids, App.Cloud.Achievements);
	}

	[Fact]
	public void AnAchievementIsReportedOnceAndNotWhileSignedOut()
	{
		App.Launch();
		// The first toggle signs out, so that unlock is not reported. After signing back in, two
		// unlocks report the ID once and store its pref key.
		App.Obj("GooglePlay").SendMessage("ToggleGoogle");
		App.Obj("Achievements").SendMessage("UnlockNewPoodle");
		Assert.Empty(App.Cloud.Achievements);
		App.Obj("GooglePlay").SendMessage("ToggleGoogle");
		App.Obj("Achievements").SendMessage("UnlockNewPoodle");
		App.Obj("Achievements").SendMessage("UnlockNewPoodle");
		Assert.Equal(new[] { "UnlockNewPoodle" }, App.Cloud.Achievements);
		Assert.True(PlayerPrefs.HasKey("AchUnlockNewPoodle"));
	}
}
