// Plays the menu in the example's scene as a player would, with a test a job. One class: the engine's state is static.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from a fresh scene through Begin, called directly or through Play; Begin does
/// not reset Time.time, so due times keep counting up from earlier tests.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Click coordinates count from the top left: Run stores 800 - Y as the mouse height and
	/// GUI.Button flips it back, so "click 900 550" is tested against y = 550 on the drawn
	/// rectangles.
	/// </summary>
	private const string PlayButton = "click 900 550";

	private const string QuitButton = "click 50 700";

	private const string MusicButton = "click 50 50";

	private const string SoundButton = "click 50 170";

	private const string Yes = "click 400 500";

	private const string No = "click 800 500";

	private const string Back = "click 50 40";

	private const string BallNext = "click 600 640";

	private const string NameNext = "click 600 540";

	/// <summary>
	/// The commands that lead from the main screen to the levels panel, with names long enough to
	/// pass.
	/// </summary>
	private static readonly string[] ToLevels = { PlayButton, BallNext, "press tiltmode", "type Alice", NameNext, "type Bobby", NameNext };

	/// <summary>
	/// A null prefs file leaves an in-memory dictionary, so nothing is written. Only the output of
	/// the last command, or of Begin when there is none, is returned.
	/// </summary>
	private static string Play(params string[] commands)
	{
		string shown = Engine.Begin(null, 1280, 800);
		foreach (string command in commands)
		{
			shown = Engine.Run(command);
		}
		return shown;
	}

	[Fact]
	public void FirstStartPlaysMusicWithEmptyNamesAndALaterStartRestoresWhatWasSaved()
	{
		// GetTempFileName creates an empty file, so the prefs setter finds it and starts with no
		// keys; later saves are written to it for the second Begin to read back.
		string file = Path.GetTempFileName();
		string shown = Engine.Begin(file, 1280, 800);
		Assert.Contains("music bg_music", shown);
		Assert.DoesNotContain("panel", shown);
		Assert.Equal(string.Empty, menu.name1 + menu.name2);
		Engine.Run(MusicButton);
		foreach (string command in ToLevels)
		{
			Engine.Run(command);
		}
		shown = Engine.Begin(file, 1280, 800);
		File.Delete(file);
		Assert.Contains("button music_off", shown);
		Assert.DoesNotContain("music bg_music", shown);
		Assert.Equal("Alice Bobby", menu.name1 + " " + menu.name2);
	}

	[Fact]
	public void MusicButtonStopsAndRestartsTheMusicAndSavesTheChoice()
	{
		string shown = Play(MusicButton);
		Assert.Contains("button music_off", shown);
		Assert.DoesNotContain("music bg_music", shown);
		Assert.DoesNotContain("heard", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Contains("music bg_music\nheard click_sound", Engine.Run(MusicButton));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void SoundButtonSilencesClicksUntilItIsTurnedBackOn()
	{
		Assert.Contains("button sound_off", Play(SoundButton));
		Assert.DoesNotContain("heard", Engine.Run(QuitButton));
		Engine.Run(No);
		Assert.DoesNotContain("heard", Engine.Run(SoundButton));
		Assert.Contains("heard click_sound", Engine.Run(QuitButton));
	}

	[Fact]
	public void QuitAsksFirstAndEscapeSwitchesOnlyBetweenTheMainScreenAndTheQuestion()
	{
		Assert.Contains("button yes", Play(QuitButton));
		Assert.Contains("button btn_play", Engine.Run(No));
		Assert.Contains("button yes", Engine.Run("escape"));
		Assert.Contains("button btn_play", Engine.Run("escape"));
		Engine.Run("escape");
		// Frame ends with "quit\n" once Application.quit is set, and marks the engine ended.
		Assert.EndsWith("quit\n", Engine.Run(Yes));
		Assert.True(Engine.ended);
		// Play calls Begin, which clears ended again.
		Assert.Contains("texture sel_ball", Play(PlayButton, "escape"));
	}

	[Fact]
	public void TiltOrTouchIsKeptAndLeadsToTheFirstNameWhileBackReturnsToTheMainScreen()
	{
		Assert.Contains("panel tiltpanel", Play(PlayButton, BallNext));
		Assert.Contains("field tbox", Engine.Run("press tiltmode"));
		Assert.True(menu.istilt);
		Play(PlayButton, BallNext, "press touchmode");
		Assert.False(menu.istilt);
		string shown = Play(PlayButton, BallNext, "press backbutton");
		Assert.Contains("button btn_play", shown);
		Assert.DoesNotContain("panel", shown);
	}

	[Fact]
	public void NamesNeedThreeLettersAreCutToSixAndSavedAndTheSecondOpensTheLevels()
	{
		Assert.DoesNotContain("button next", Play(PlayButton, BallNext, "press tiltmode", "type Al"));
		Engine.Run("type Alexander");
		Engine.Run(NameNext);
		Assert.Equal("Alexan", PlayerPrefs.GetString("p1n", null));
		Engine.Run("type Bobby");
		Assert.Contains("panel levelspanel", Engine.Run(NameNext));
		Assert.Equal("Bobby", PlayerPrefs.GetString("p2n", null));
	}

	[Fact]
	public void ALevelLoadsAfterItsLoadingPanelWithWhatWasChosen()
	{
		Play(ToLevels);
		Assert.Contains("panel loadingg", Engine.Run("press SelectLevel1"));
		// The press schedules the load through Invoke, and Time.Pass runs it only once due. The
		// test expects it after more than 3 and at most 4 seconds.
		Assert.DoesNotContain("loaded", Engine.Run("wait 3"));
		Assert.Contains("loaded level1: istilt=True istween=True", Engine.Run("wait 1"));
		Play(ToLevels);
		Engine.Run("press SelectLevel2");
		Assert.Contains("loaded level2: istilt=True istween=False", Engine.Run("wait 4"));
		Play(ToLevels);
		// Loading "menu", the current level, makes Frame rebuild the scene and append its first
		// frame.
		Assert.Contains("loaded menu\nbutton btn_play", Engine.Run("press backbuttonfromselection"));
	}

	[Fact]
	public void OnALargerScreenTheButtonsAreScaled()
	{
		Assert.Contains("button btn_play 1275,750 612x195", Engine.Begin(null, 1920, 1200));
		Assert.DoesNotContain("sel_ball", Engine.Run(PlayButton));
		// At 1920x1200 the button spans x 1275 to 1887 and y 750 to 945, so 900,550 misses and
		// 1300,800 hits.
		Assert.Contains("texture sel_ball", Engine.Run("click 1300 800"));
	}

	[Fact]
	public void PlayOpensTheBallChoiceWhereAClickedBallWithinReachIsChosen()
	{
		menu.ball_sel = 0;
		Assert.Contains("texture sel_ball", Play(PlayButton));
		// Ball 2 sits at x = 140 + 250 * 2 = 640 and y = 800 - 470 = 330, printed as 800 - 330 =
		// 470 from the top.
		Assert.Contains("ball 2 at 640,470", Engine.Run(string.Empty));
		// The ray from 640,330 along z enters ball 2, centered at z = 100 with radius 60, at
		// distance 40.
		Engine.Run("click 640 470");
		Assert.Equal(1, menu.ball_sel);
		Transform ball1 = Engine.menu.ball1.transform;
		Transform ball2 = Engine.menu.ball2.transform;
		float turned1 = ball1.turned;
		float turned2 = ball2.turned;
		Engine.Run(string.Empty);
		Assert.True(ball2.turned - turned2 > ball1.turned - turned1);
		// Ball 3 at z = 400 is entered only at distance 340, and the click on it is expected to
		// leave the choice unchanged.
		Engine.menu.ball3.transform.position.z = (float)400;
		Engine.Run("click 890 470");
		Assert.Equal(1, menu.ball_sel);
		Assert.Contains("panel tiltpanel", Engine.Run(BallNext));
		Play(PlayButton, Back);
		Assert.Contains("field tbox", Engine.Run("press tiltmode"));
	}
}
