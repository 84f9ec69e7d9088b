using UnityEngine;
using Xunit;

/// <summary>
/// Challenge mode: the contestant pop-up, the challenge match, its win and lost screens, pause, and
/// the defeated status and reward rules they rest on.
/// </summary>
public class ChallengeTests
{
	static int defeatedCount()
	{
		int tCount = 0;
		foreach (ChallengerStatus.challengerStatusData tData in ChallengerStatus.instance.challengerData)
		{
			if (tData.challengerstat == ChallengerStatus.challengerStatusData.challengerStat.defeated) tCount++;
		}
		return tCount;
	}

	[Fact]
	public void ChallengerIsDefeatedOnlyOnceAndUnknownNamesAreIgnored()
	{
		Scene tScene = new Scene(1);
		ChallengerStatus.instance.setChallengerStatus("Nobody");
		tScene.Frames(2);
		Assert.Equal(0, defeatedCount());
		Assert.DoesNotContain("AchievementPopUp", tScene.Show());
		ChallengerStatus.instance.setChallengerStatus("Rob");
		tScene.Frames(2);
		Assert.Equal(ChallengerStatus.challengerStatusData.challengerStat.defeated, ChallengerStatus.instance.challengerData[2].challengerstat);
		Assert.Equal("1", PlayerPrefs.GetString("ChallengerStatus.challengerStatusData.challengerStat2"));
		Assert.Contains("AchievementPopUp", tScene.Show());
		tScene.Wait(2.5f);
		Assert.DoesNotContain("AchievementPopUp", tScene.Show());
		ChallengerStatus.instance.setChallengerStatus("Rob");
		tScene.Frames(2);
		Assert.DoesNotContain("AchievementPopUp", tScene.Show());
		Assert.Equal(1, defeatedCount());
		Assert.Empty(PlayerLoop.Errors);
	}
}
