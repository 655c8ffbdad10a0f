/*
 * Checks the rules behind the jobs: how bones and unlocks are worked out, when the rating prompt
 * appears, how Escape moves between panels, and that reload flags, game over, skipped videos and
 * purchases pay or count only as the rules allow.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

// The rules that the jobs rest on, related cases grouped.
public class RuleTests : Play
{
	[Fact]
	public void BonesAreTheWholeSecondsLeftTimesFiveAndUnlockOnlyTheNextLevel ()
	{
		Mission (2);
		Run ("wait 5", "go Bag", "go LevelComplete");
		// Fourteen whole seconds left on the level 2 timer, times five, give 70; finishing level 2
		// leaves unlocklevel at 0.
		Assert.Equal ("= 70", Text ("BonesCollected"));
		Assert.Equal (0, Pref ("unlocklevel"));
		Run ("GuiManager reconfirm");
		Complete (1);
		// Level 1 finishes with 12 seconds left, so 60 more bones: 70 + 60 = 130, and only now
		// does the next level unlock.
		Assert.Equal (130, Pref ("TotalBones"));
		Assert.Equal (1, Pref ("unlocklevel"));
		Assert.True (Get<UnityEngine.UI.Button> ("LevelButton2").interactable);
		Run ("GuiManager reconfirm");
		Complete (1);
		Assert.Equal (1, Pref ("unlocklevel"));
	}

	[Theory]
	[InlineData (4, 0, true)]
	[InlineData (9, 1, true)]
	[InlineData (5, 0, false)]
	[InlineData (4, 2, false)]
	public void RateUsShowsOnEveryFifthCompletionUnlessRated (int completed, int rated, bool shown)
	{
		// A completion adds one, so 4 and 9 reach 5 and 10 and show the prompt, 5 reaches 6 and
		// does not, and a rated flag of 2 hides it.
		PlayerPrefs.SetInt ("rts", completed);
		PlayerPrefs.SetInt ("haserateus", rated);
		Complete (1);
		Assert.Equal (shown, On ("RateUs"));
	}

	[Fact]
	public void EscapeStepsBack ()
	{
		Run (Menu, "key Escape", "wait 0.1");
		Assert.True (On ("Panel4"));
		Run ("key Escape", "wait 0.1");
		Assert.True (On ("Panel0"));
		Run ("GuiManager OnPlay", "key Escape", "wait 0.5");
		Assert.True (On ("Panel2"));
		Assert.Equal (0, Time.timeScale);
		Run ("key Escape", "wait 0.1");
		Assert.True (On ("Panel1"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void AReloadFlagServesOneLoadOnly ()
	{
		Level (1);
		Run ("GuiManager OnRestart", Menu, "GuiManager reconfirm", Menu);
		Assert.True (On ("Panel0") && !On ("Level1"));
	}

	[Fact]
	public void GameOverShowsPanel3CountsOnceAndNeverAfterTheLevelIsComplete ()
	{
		Complete (1);
		Run ("go Car", "wait 3");
		Assert.True (On ("Panel6") && !On ("Panel3"));
		Assert.Equal (1, Pref ("levelAttempts"));
		Run ("GuiManager reconfirm");
		Mission (1);
		string said = Run ("set Dog dogHealth 0", "wait 3");
		// A single failure log over three seconds shows the death is handled once rather than
		// every frame.
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (said, "Fail - Dead"));
		Assert.Equal ("Killed by Enemy Dog", Text ("GameoverText"));
		Assert.True (On ("Panel3") && !On ("Panel8"));
		Assert.Equal (2, Pref ("levelAttempts"));
	}

	[Fact]
	public void ASkippedVideoPaysNothing ()
	{
		Complete (1);
		InAppPurchaseScript.Instance.RewaredVideoCase = 3;
		AdsMobMangr.Instance.HandleRewardBasedVideoRewarded (ShowResult.Skipped);
		Assert.Equal (60, Pref ("TotalBones"));
		Assert.Equal ("= 60", Text ("BonesCollected"));
	}

	[Fact]
	public void OnlyAPaidPurchasePays ()
	{
		Run (Menu, "GuiManager OnClickBuyItem 1");
		Assert.Equal (0, Pref ("TotalBones") + Pref ("RemoveAds"));
		UnityPurchasing.PayNextPurchase ();
		Run ("GuiManager OnClickBuyItem 1");
		Assert.Equal (2000, Pref ("TotalBones"));
		Assert.Equal (1, Pref ("RemoveAds"));
	}
}
