/*
 * Drives the controller tagged GameController the way a player's taps would: each test loads the
 * scene, calls its public methods, runs whole frames and checks what is shown. Choices meant to
 * outlast a session are checked through Relaunch, which saves the prefs and reloads the scene from
 * that file.
 */
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// A menu covers the game by switching on the blur effect of the camera tagged MainCamera, so
	/// this flag tells whether one is open.
	/// </summary>
	private static bool Blurred
	{
		get { return Get<BlurOptimized>("MainCamera").enabled; }
	}

	[Fact]
	public void MenusOpenBlurredOverAHiddenMainScreenAndBlockTheStartUntilClosed()
	{
		Load();
		UI.TriggerSettingsMenu();
		Assert.True(UI.settingsPanel.activeSelf && Blurred);
		Assert.False(UI.shop.activeSelf || UI.startText.enabled || UI.tapToStartDetectionArea.activeSelf);
		// Starting while the settings menu is open is refused: sixty frames, worth ten points in a
		// running game, leave the score at zero.
		UI.StartGame();
		Frames(60);
		Assert.Equal(0, UI.GetScore());
		Assert.False(UI.pauseButton.activeSelf);

		UI.TriggerStartScreen();
		Assert.False(UI.settingsPanel.activeSelf || Blurred);
		Assert.True(UI.shop.activeSelf && UI.startText.enabled);
		UI.TriggerCharacterApperanceMenu();
		Assert.True(UI.characterApperancePanel.activeSelf && UI.modelCamera.enabled && Blurred);
		Assert.False(UI.gameTitle.enabled || UI.volume.activeSelf);

		UI.TriggerStartScreen();
		Assert.False(UI.characterApperancePanel.activeSelf || UI.modelCamera.enabled);
		UI.StartGame();
		Assert.True(UI.pauseButton.activeSelf);
	}

	[Fact]
	public void SettingsAreShownAndTheControlsAndVibrationChoicesComeBackOnTheNextLaunch()
	{
		Load();
		UI.TriggerSettingsMenu();
		// A fresh prefs file gives left-hand controls with vibration on.
		Assert.True(UI.checkMarkLeft.enabled && !UI.checkMarkRight.enabled && UI.checkMarkVibration.enabled);
		UI.SwappedControls();
		UI.VibrationCheckMarkEnableDisable();
		Assert.True(UI.checkMarkRight.enabled && !UI.checkMarkLeft.enabled && !UI.checkMarkVibration.enabled);
		UI.VolumeOnVolumeOff();
		Assert.True(UI.volumeOff.enabled && !UI.volumeOn.enabled);
		UI.ResetTutorial();
		Assert.True(UI.checkMarkTutorial.enabled);
		Frames(13);
		Assert.False(UI.checkMarkTutorial.enabled);

		Relaunch();
		Assert.True(UI.checkMarkRight.enabled && !UI.checkMarkLeft.enabled && !UI.checkMarkVibration.enabled);
		UI.DefaultControls();
		UI.VibrationCheckMarkEnableDisable();
		Relaunch();
		Assert.True(UI.checkMarkLeft.enabled && !UI.checkMarkRight.enabled && UI.checkMarkVibration.enabled);
	}

	[Fact]
	public void TutorialTextStepsAndItsEndIsRememberedUntilReset()
	{
		Load();
		UI.StartGame();
		UI.SetTutorialPanel(true);
		Assert.True(UI.tutorialPanel.activeSelf && UI.tutorialTextBoxSmall.activeSelf);
		UI.SetTutorialTextToSwing();
		Assert.Contains("engage your hook", UI.tutorialText.text);
		UI.SetTutorialTextToBreak();
		Assert.Contains("break your hook", UI.tutorialText.text);
		UI.SetTutorialTextToShoot();
		Assert.Contains("shoot", UI.tutorialText.text);
		Assert.True(UI.tutorialKnightInfo.activeSelf);
		UI.SetTutorialTextToGoodbye();
		Assert.True(UI.tutorialTextBoxLarge.activeSelf);
		Assert.False(UI.tutorialKnightInfo.activeSelf || UI.tutorialTextBoxSmall.activeSelf);
		UI.SetDoubleHookTutorialText();
		Assert.True(UI.tutorialDoubleHookText.activeSelf);
		Assert.False(UI.tutorialTextBoxLarge.activeSelf);
		UI.DeactivateTutorial();
		Assert.False(UI.tutorialPanel.activeSelf);

		// The reset after this relaunch makes a started run lay the tutorial piece again; after
		// the next relaunch a started run lays none.
		Relaunch();
		UI.ResetTutorial();
		UI.StartGame();
		Assert.NotNull(Named("tutorialPiece(Clone)"));
		Relaunch();
		UI.StartGame();
		Assert.Null(Named("tutorialPiece(Clone)"));
	}

	[Fact]
	public void ScoreGrowsByTheMultiplierAndBonusesAddWithTheirFlashingTexts()
	{
		Load();
		UI.TriggerSmoothLanding();
		UI.TriggerBoomHeadshot(new Vector3(10, 3, 40));
		Assert.Equal(0, UI.GetScore());
		Assert.False(UI.smoothText.activeSelf || UI.headshotText.activeSelf);

		UI.StartGame();
		Frames(60);
		Assert.InRange(UI.GetScore(), 9.99f, 10.01f);
		UI.DoubleHookScoreMultiplier();
		UI.IncreaseMultiplier();
		UI.SingleHookScoreMultiplier();
		// The first sixty frames gave ten points; these sixty add eleven more, from 10 to 21, so
		// the three multiplier calls together leave the rate at 1.1 times the first.
		Frames(60);
		Assert.InRange(UI.GetScore(), 20.99f, 21.01f);

		float score = UI.GetScore();
		// The knight, smooth-landing and headshot bonuses write +100, +50 and +150 into one shared
		// text and add 300 in all; a headshot at y 3 puts its text at y 83.
		UI.KnightScoreBonus();
		Assert.Equal("+100", UI.plusOneHundred.text);
		UI.TriggerSmoothLanding();
		Assert.True(UI.smoothText.activeSelf && UI.plusOneHundred.text == "+50");
		UI.TriggerBoomHeadshot(new Vector3(10, 3, 40));
		Assert.True(UI.headshotText.activeSelf && UI.plusOneHundred.text == "+150");
		Assert.Equal(83, UI.headshotText.transform.position.y);
		Assert.Equal(score + 300, UI.GetScore());
		// Thirty-one frames clear these flashes; the +1 gem flash is gone after twenty-five.
		Frames(31);
		Assert.False(UI.plusOneHundred.enabled || UI.smoothText.activeSelf || UI.headshotText.activeSelf);

		UI.AddToGemCount();
		Assert.True(UI.plusOne.enabled);
		Assert.Equal(" 1", UI.gemText.text);
		Frames(25);
		Assert.False(UI.plusOne.enabled);

		UI.RemoveHeart();
		UI.RemoveHeart();
		Assert.False(UI.heart3.enabled || UI.heart2.enabled);
		UI.AddHeart();
		Assert.True(UI.heart2.enabled && !UI.heart3.enabled);
		UI.RemoveHeart();
		UI.RemoveHeart();
		Assert.False(UI.heart1.enabled);
	}

	[Fact]
	public void PauseFreezesTheScoreTheFlashesAndThePlayerUntilUnpaused()
	{
		Load();
		UI.StartGame();
		Frames(30);
		UI.AddToGemCount();
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		float score = UI.GetScore(), x = player.position.x;

		UI.PauseGame();
		// Paused frames change neither the score nor the player's x, and the +1 flash, which
		// twenty-five running frames would clear, stays on.
		Frames(120);
		Assert.Equal(score, UI.GetScore());
		Assert.Equal(x, player.position.x);
		Assert.True(UI.plusOne.enabled && UI.pausePanel.activeSelf && UI.unpauseButton.activeSelf && !UI.pauseButton.activeSelf);

		UI.UnpauseGame();
		Frames(30);
		Assert.True(UI.GetScore() > score && player.position.x > x);
		Assert.False(UI.plusOne.enabled || UI.pausePanel.activeSelf);
	}

	[Fact]
	public void EndOfRunBanksTheGemsAndStoresOnlyABetterHighScore()
	{
		Load();
		UI.StartGame();
		Frames(150);
		// A hundred and fifty frames give about 25 points; the cast drops the fraction and the
		// leading space matches how score texts are written.
		string best = " " + (int)UI.GetScore();
		UI.AddToGemCount();
		UI.TriggerEndGame();
		Assert.True(UI.endGamePanel.activeSelf && Blurred && !UI.pauseButton.activeSelf && !UI.heart1.enabled);
		Frames(1);
		PanelControl end = UI.endGamePanel.GetComponent<PanelControl>();
		Assert.True(end.newHighScoreText.enabled);
		Assert.Equal(best, end.scoreText.text);

		Relaunch();
		Assert.Equal(best, UI.highScoreTextSettings.text);
		Assert.Equal(" 1", UI.gemText.text);
		UI.StartGame();
		// This run scores 10, below the stored best, so no new high score is shown and the stored
		// best stays.
		Frames(60);
		UI.TriggerEndGame();
		Frames(1);
		end = UI.endGamePanel.GetComponent<PanelControl>();
		Assert.False(end.newHighScoreText.enabled);
		Assert.Equal(" 10", end.scoreText.text);

		Relaunch();
		Assert.Equal(best, UI.highScoreTextSettings.text);
	}

	[Fact]
	public void RestartCountsThePlayAndReloadsTheStoredHighScoreAndGems()
	{
		Load();
		UI.StartGame();
		Frames(60);
		UI.AddToGemCount();
		UI.TriggerEndGame();
		Frames(1);

		UI.RestartGame();
		Engine.Frame();
		// The shown high score is the ended run's stored 10, and each RestartGame call adds one to
		// the encrypted playCount.
		Assert.Equal(" 10", UI.highScoreTextSettings.text);
		Assert.Equal(" 1", UI.gemText.text);
		Assert.False(UI.endGamePanel.activeSelf);
		Assert.Equal("1", SecurePlayerPrefs.GetString("playCount", "ENCRYPTION_PASSWORD_PLACEHOLDER"));
		UI.RestartGame();
		Assert.Equal("2", SecurePlayerPrefs.GetString("playCount", "ENCRYPTION_PASSWORD_PLACEHOLDER"));
	}

	[Fact]
	public void ShareHandsTheWholeScoreToFacebook()
	{
		Load();
		UI.StartGame();
		Frames(75);
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured to read the share text; the finally block restores the old
		// writer even if sharing throws.
		Console.SetOut(output);
		try
		{
			UI.ShareScoreToFacebook();
		}
		finally
		{
			Console.SetOut(console);
		}
		// Seventy-five frames give 12 whole points, and the shared text states that same number.
		Assert.Contains("scored 12 points", output.ToString());
		Assert.Equal(12, UI.GetScore());
	}

	[Fact]
	public void AdRewardAddsTwentyGemsAndStoresTheBankAtOnce()
	{
		Load();
		UI.AddToGemCount();
		UI.GemRewardFromAd();
		Assert.Equal(" 21", UI.gemText.text);
		// Relaunching without the save on quit shows that the 21 gems, 1 plus 20 from the ad, were
		// written to the file by the reward itself.
		Relaunch(quitCleanly: false);
		Assert.Equal(" 21", UI.gemText.text);
	}
}
