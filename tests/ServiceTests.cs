/*
 * Drives the scene through scripted commands and checks its service hooks by label text, shown
 * objects, saved preferences and log lines. Each test starts the scene with StartMenu or Start,
 * sends commands through Run, then asserts on Log, Text and Shown. Some tests change static state
 * (billing, gift button, social user) and reset it afterwards so later tests start from defaults.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ServiceTests : SceneTest
{
	[Fact]
	public void Job17_RecordStopWaitShowAndBack()
	{
		StartMenu();
		Run("click Grabar");
		// The first click starts recording, so the label turns into its stop prompt.
		Assert.Equal("stop rec", Text("Rec"));
		Assert.True(Everyplay.IsRecording());
		Run("click Grabar");
		Assert.Equal("Wait...", Text("Rec"));
		Assert.False(Everyplay.IsRecording());
		// Playback of the recording is logged only after a delay, so it must be absent right after
		// stopping.
		Assert.DoesNotContain("playing the last recording", Log);
		Run("wait 1");
		Assert.Contains("Everyplay: playing the last recording", Log);
		Assert.Equal("start rec", Text("Rec"));
		Assert.Equal(0, Scene.Init.RecordingState);
	}

	[Fact]
	public void Job18_VideoLeaderboardRateShareAndVideoAd()
	{
		// The saved score of 42 must appear, URL-encoded, in the share link checked below.
		Save("Score", 42);
		StartMenu();
		// The count is read before the clicks so the check expects exactly one more ad.
		int ads = VideoAds.Shown;
		Run("click Video", "click Leadboards", "click Rate", "click ShareFacebook", "click ShowVideoAd");
		Assert.Contains("Everyplay: shown", Log);
		Assert.Contains("Social: leaderboard shown", Log);
		Assert.Contains("OpenURL: market://details?id=com.gamestudio.example", Log);
		Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php?u=", Log);
		Assert.Contains("My%20high%20score%20is%2042", Log);
		Assert.Equal(ads + 1, VideoAds.Shown);
	}

	[Fact]
	public void Job19_NoAdsOnlyWhenPaid()
	{
		StartMenu();
		Run("click NoAds");
		Assert.True(Shown("Ads1"));
		Assert.Equal(0, (int)Scene.Data.Comprado);
		Assert.Equal(0, ObscuredPrefs.GetInt("Noads", 0));
		Billing.Paid = true;
		// The finally block restores Paid even if Run throws.
		try
		{
			Run("click NoAds");
		}
		finally
		{
			Billing.Paid = false;
		}
		Assert.False(Shown("Ads1"));
		Assert.Equal(1, (int)Scene.Data.Comprado);
		Assert.Equal(1, ObscuredPrefs.GetInt("Noads", 0));
		// Once bought, starting and losing a round must not show the second ad object.
		Run("click Play", "fall");
		Assert.False(Shown("Ads2"));
	}

	[Fact]
	public void Job20_GiftButtonStatesAndClick()
	{
		StartMenu();
		try
		{
			foreach (var (state, shown) in new[] { ("Naked", "Giftiz Vacio"), ("Badge", "Giftiz Uno"), ("Warning", "Giftiz Alerta") })
			{
				Run("gift " + state, "click Menu");
				Assert.True(Shown("Giftiz"));
				// FindAll with Shown as its filter proves exactly one of the three gift objects is
				// visible for each state.
				Assert.Equal(new[] { shown }, Array.FindAll(new[] { "Giftiz Vacio", "Giftiz Uno", "Giftiz Alerta" }, Shown));
			}
			Run("gift Invisible", "click Menu");
			Assert.False(Shown("Giftiz"));
		}
		finally
		{
			GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.Invisible;
		}
		Run("click PressGift");
		Assert.Contains("Giftiz: button clicked", Log);
	}

	[Fact]
	public void Job27_AchievementsReportedAtStart()
	{
		Start();
		// With a user set, the reports succeed; clearing it and authenticating again makes the
		// next report fail.
		Environment.SetEnvironmentVariable("SOCIAL_USER", "p1");
		Social.localUser.Authenticate(signedIn => { });
		Run("unlock 1", "unlock 4");
		Assert.Contains("Social: achievement exampleach1 at 100\nachievement report success", Log);
		Assert.Contains("Social: achievement exampleach4 at 100\nachievement report success", Log);
		Environment.SetEnvironmentVariable("SOCIAL_USER", null);
		Social.localUser.Authenticate(signedIn => { });
		Run("unlock 2");
		Assert.Contains("exampleach2 at 100 (not signed in)\nachievement report fail", Log);
	}

	[Fact]
	public void Job28_AnalyticsStartedWithProjectId()
	{
		Start();
		Assert.Contains("Analytics: started for project YOUR_UNITY_ANALYTICS_PROJECT_ID", Log);
	}
}
