using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests
{
	[Theory]
	[InlineData("SkocioStatic", 50, "Jump50Static")]
	[InlineData("SkocioUnsteady", 25, "Jump25Unsteady")]
	[InlineData("PolomioPlatformu", 10, "Break10Platforms")]
	public void CountsUnlockAtTheirThresholdWithinOneGame(string count, int threshold, string id)
	{
		G.Launch();
		GameObject a = G.Obj("Achievements");
		for (int i = 1; i < threshold; i++) a.SendMessage(count);
		a.SendMessage("UcitajPodatke");
		for (int i = 1; i < threshold; i++) a.SendMessage(count);
		Assert.Empty(G.Cloud.Achievements);
		a.SendMessage(count);
		Assert.Equal(new[] { id }, G.Cloud.Achievements);
	}

	[Theory]
	[InlineData(99, 99, new string[0])]
	[InlineData(100, 100, new[] { "Reach100m", "Collect100Bones" })]
	[InlineData(1000, 0, new[] { "Reach100m", "Reach500m", "Reach1000m" })]
	public void ADeathUnlocksTheHeightsAndBonesReached(int height, int bones, string[] ids)
	{
		G.Launch();
		G.Obj("Achievements").GetComponent<Achievements>().Poginuo(height, bones);
		Assert.Equal(ids, G.Cloud.Achievements);
	}

	[Fact]
	public void AnAchievementIsReportedOnceAndNotWhileSignedOut()
	{
		G.Launch();
		G.Obj("GooglePlay").SendMessage("ToggleGoogle");
		G.Obj("Achievements").SendMessage("UnlockNewPoodle");
		Assert.Empty(G.Cloud.Achievements);
		G.Obj("GooglePlay").SendMessage("ToggleGoogle");
		G.Obj("Achievements").SendMessage("UnlockNewPoodle");
		G.Obj("Achievements").SendMessage("UnlockNewPoodle");
		Assert.Equal(new[] { "UnlockNewPoodle" }, G.Cloud.Achievements);
		Assert.True(PlayerPrefs.HasKey("AchUnlockNewPoodle"));
	}
}
