/*
 * xUnit tests that play the game through Player commands and check the scene's objects, the saved
 * PlayerPrefs and the printed screen. Begin resets the saves and builds a new Player, which resets
 * the engine's static state and loads the scene. Run keeps only the screen after the last command.
 * The helpers look up objects by name in the current scene. Some tests seed Random, put chosen
 * faces into the hand, or read a private Core2 field by reflection to make a round's outcome
 * fixed.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What a player does in each scene, played through the player's scenes and input, then the
/// rules it rests on.
/// </summary>
public class GameTests
{
	private Player player;
	private string screen;

	// A new run of the game in a scene, with a saved score when one is given.
	private void Begin(string scene, int? score = null)
	{
		// DeleteAll rewrites PlayerPrefs.txt empty, so no earlier save leaks in; Random is not
		// reset, so tests that need a fixed deal seed it after Begin.
		PlayerPrefs.DeleteAll();
		if (score != null)
			PlayerPrefs.SetInt("Player Score", score.Value);
		player = new Player(scene);
	}

	private void Run(params string[] commands)
	{
		foreach (string command in commands)
			screen = player.Command(command);
	}

	private static GameObject Named(string name)
	{
		// This finds inactive objects too, unlike the tap command; for a missing name it gives
		// null, and the callers then throw.
		return GameObject.scene.Find(o => o.name == name);
	}

	private static string Text(string name)
	{
		return Named(name).GetComponent<GUIText>().text;
	}

	private static string TextureOf(string name)
	{
		return Named(name).GetComponent<GUITexture>().texture.name;
	}

	private static T Find<T>() where T : Component
	{
		return GameObject.scene.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	// Puts these faces in the player's hand.
	private static void Hand(params int[] faces)
	{
		Core2 core = Find<Core2>();
		for (int i = 0; i < faces.Length; i++)
			core.CartePlayer[i].texture = core.CartaTex[faces[i]];
	}

	[Fact]
	public void IntroTurnsTheLogoThenLoadsSplash()
	{
		Begin("Logo");
		// wait 1 runs Math.Round(1 / 0.05) = 20 frames of 0.05 s at time scale 1; the 2 is a
		// decimal precision that allows for float drift.
		Run("wait 1");
		Assert.Equal(10, Named("Logo").transform.eulerAngles.y, 2);
		// Time.time is now about 3.1 and the scene changes before 3.3; a requested level loads at
		// the end of the frame that asks for it.
		Run("wait 2.1");
		Assert.Equal("Logo", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void SplashShowsLogoTableAndLoadingThenStart()
	{
		Begin("Splash");
		Run("wait 1.5");
		Assert.True(Named("Logo").activeSelf);
		Assert.False(Named("Tavolo").activeSelf);
		Run("wait 1");
		Assert.False(Named("Logo").activeSelf);
		Assert.Equal("ico", Named("Tavolo").renderer.material.mainTexture.name);
		Run("wait 2");
		Assert.Equal("tavolo", Named("Tavolo").renderer.material.mainTexture.name);
		Assert.True(Named("Loading").activeSelf);
		Run("wait 0.4");
		Assert.Equal("Splash", Application.loadedLevelName);
		Run("wait 0.3");
		Assert.Equal("Start", Application.loadedLevelName);
	}

	[Fact]
	public void ConnectionCheckHidesTheSplashOnThisMachine()
	{
		Begin("Start");
		// The first frame gets Undetermined from the stub's connection test, and the second reads
		// this machine's interfaces, so this expects a non-loopback interface to be up.
		Run("wait 0.05");
		Assert.Equal("TRY CONNECTION...", Text("Testo"));
		Assert.True(Named("Splash").activeSelf);
		Run("wait 0.05");
		Assert.False(Named("Splash").activeSelf);
		Assert.DoesNotContain("A CONNECTION IS REQUIRED", screen);
		Run("tap BottoneIstruzioni");
		Assert.Equal("Training", Application.loadedLevelName);
	}

	[Fact]
	public void NewGameWithoutASaveStartsAtPuntiPartenza()
	{
		Begin("Start");
		// wait 0.1 is two frames; a tap is three more (Began, Stationary, Ended) at the element's
		// centre.
		Run("wait 0.1", "tap BottoneNew");
		Assert.Equal("Livelli", Application.loadedLevelName);
		Assert.Equal(50, PlayerPrefs.GetInt("Player Score"));
	}

	[Fact]
	public void NewGameOverASaveAsksAndContinueLoadsTheSavedLevel()
	{
		Begin("Start", 120);
		PlayerPrefs.SetString("Scena", "scena2");
		Run("wait 0.1", "tap BottoneNew");
		Assert.Contains("window \"THERE IS ALREADY A SAVED GAME DO YOU WANT CREATE A NEW GAME ?\"\n  [CREATE NEW]\n  [RETURN]", screen);
		Assert.False(Named("Bottoni").activeSelf);
		// OnGUI redraws the window in the frame that handles the click, so only the next frame's
		// screen shows it gone, because GUI.drawn is cleared before each OnGUI pass.
		Run("click RETURN", "wait 0.05");
		Assert.True(Named("Bottoni").activeSelf);
		Assert.DoesNotContain("window", screen);
		Run("tap BottoneContinue");
		Assert.Equal("scena2", Application.loadedLevelName);
		Assert.Equal(120, PlayerPrefs.GetInt("Player Score"));
	}

	[Theory]
	[InlineData(1000000, true)]
	[InlineData(1000001, false)]
	[InlineData(50, false)]
	[InlineData(0, false)]
	public void ContinueShowsOnlyForASavedScore(int score, bool shown)
	{
		Begin("Start", score);
		Run("wait 0.1");
		Assert.Equal(shown, Named("BottoneContinue").activeSelf);
	}

	[Fact]
	public void LevelChoiceLoadsOnlyTheOpenLevel()
	{
		Begin("Livelli2");
		Run("wait 0.05");
		Assert.Equal("scena2", PlayerPrefs.GetString("Scena", ""));
		Run("tap Livello1");
		Assert.Contains("sound WrongButton", screen);
		Assert.Equal("Livelli2", Application.loadedLevelName);
		Run("tap Livello2");
		Assert.Contains("sound PressButton", screen);
		Assert.Equal("scena2", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeAsksToQuitOnTheMenus()
	{
		Begin("Livelli");
		Run("key Escape");
		Assert.Contains("window \"QUIT THE GAME?\"\n  [QUIT]\n  [CANCEL]", screen);
		Assert.False(Named("Bottoni").activeSelf);
		Run("click CANCEL", "wait 0.05");
		Assert.True(Named("Bottoni").activeSelf);
		Assert.DoesNotContain("window", screen);
		// key puts Escape in Input.keys for one frame only; once quitting, Show ends with quit.
		Run("key Escape", "click QUIT");
		Assert.EndsWith("quit\n", screen);
	}

	[Fact]
	public void ARoundDealsSwapsScoresAndSaves()
	{
		Begin("scena", 50);
		Run("wait 0.1");
		Assert.Equal("YOU HAVE 50 COINS", Text("Vincita"));
		Run("tap Bottone");
		Assert.Equal("CONTINUE", Text("BottoneTesto"));
		Assert.Equal("49", Text("Totale"));
		// Every card starts with a texture named 7, so this checks that all five were dealt
		// another.
		Assert.DoesNotContain("7", Enumerable.Range(1, 5).Select(n => TextureOf("CartaP" + n)));
		Run("tap CartaP1");
		Assert.Equal(0.4f, Named("CartaP1").transform.position.y, 3);
		Run("tap Bottone", "wait 3");
		Assert.Equal("NEW", Text("BottoneTesto"));
		Assert.Equal(0.3f, Named("CartaP1").transform.position.y, 3);
		string[] result = Text("Vincita").Split(' ');
		int coins = int.Parse(Text("Totale"));
		// The result reads YOU WIN n COINS, or a loss starting THE with the amount as its fourth
		// word, or EQUAL with 49 unchanged.
		if (result[0] == "YOU")
			Assert.Equal(49 + int.Parse(result[2]), coins);
		else if (result[0] == "THE")
			Assert.Equal(49 - int.Parse(result[3]), coins);
		else
			Assert.Equal(new[] { "EQUAL", "49" }, new[] { Text("Vincita"), Text("Totale") });
		Assert.Equal(coins, PlayerPrefs.GetInt("Player Score"));
		Run("tap Bottone");
		Assert.Equal("PLAY", Text("BottoneTesto"));
		Assert.Equal("7", TextureOf("CartaP1"));
	}

	[Fact]
	public void BelowZeroCoinsIsGameOverAndNewGameGivesFifty()
	{
		Begin("scena", -1000);
		// The taps deal, continue, and after the result tap NEW, which finds the coins below zero.
		Run("wait 0.1", "tap Bottone", "tap Bottone", "wait 3", "tap Bottone");
		Assert.Equal("GAME OVER", Text("Vincita"));
		Assert.Equal("NEW GAME", Text("BottoneTesto"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player Score"));
		Run("tap Bottone");
		Assert.Equal("50", Text("Totale"));
		Assert.Equal("PLAY", Text("BottoneTesto"));
		Assert.Equal(50, PlayerPrefs.GetInt("Player Score"));
	}

	[Theory]
	[InlineData(new[] { 1, 1, 2, 3, 4 }, 2)]
	[InlineData(new[] { 1, 1, 2, 2, 4 }, 4)]
	[InlineData(new[] { 1, 1, 1, 3, 4 }, 6)]
	[InlineData(new[] { 1, 1, 1, 2, 2 }, 8)]
	[InlineData(new[] { 1, 1, 1, 1, 4 }, 10)]
	[InlineData(new[] { 1, 1, 1, 1, 1 }, 20)]
	[InlineData(new[] { 0, 1, 2, 3, 4 }, 0)]
	public void EachHandPaysItsMultipleOfTheStake(int[] faces, int payout)
	{
		Begin("scena");
		Run("wait 0.3");
		Core2 core = Find<Core2>();
		Hand(faces);
		core.CalcoloVincita(core.CartePlayer, false);
		// GuadagnoP is private, so it is read by reflection; the payouts run from 2 for one pair
		// to 20 for five equal faces, with 0 when all faces differ.
		Assert.Equal(payout, typeof(Core2).GetField("GuadagnoP", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(core));
	}

	[Fact]
	public void MultiplierCyclesAndTheBetRaisesThePot()
	{
		Begin("scena", 50);
		Run("tap Bottone");
		foreach (string step in new[] { "+10", "+100", "+1000", "+10000", "+1", "+10" })
		{
			Run("tap PuntataDisplay");
			Assert.Equal(step, Text("TestoPunta"));
		}
		Run("tap PuntataButton");
		// The bet adds 10 to the pot of 1, giving 11, and takes 10 from the 49 left after the
		// deal.
		Assert.Equal("11", Text("PuntataTot"));
		Assert.Equal("39", Text("Totale"));
		Assert.Contains("sound AddCoin", screen);
	}

	[Fact]
	public void ABetIsRefusedBeforeTheDealAboveTheCapsAndBeyondTheCoins()
	{
		Begin("scena", 5000);
		Run("tap PuntataButton");
		Assert.Equal("!NOT ALLOWED NOW", Text("Vincita"));
		// Three taps move the multiplier from +1 to +1000, above both caps tested next.
		Run("tap Bottone", "tap PuntataDisplay", "tap PuntataDisplay", "tap PuntataDisplay");
		Hand(2, 2, 2, 2, 0);
		Run("tap PuntataButton");
		Assert.Equal("!WHIT 4 EQUAL MAX BAT 400 COINS", Text("Vincita"));
		Hand(2, 2, 2, 2, 2);
		Run("tap PuntataButton");
		Assert.Equal("!WHIT 5 EQUAL MAX BAT 200 COINS", Text("Vincita"));
		Hand(0, 1, 2, 3, 4);
		// One more tap makes the step +10000, more than the 4999 left after the stake, so the pot
		// stays at 1.
		Run("tap PuntataDisplay", "tap PuntataButton");
		Assert.Equal("!BET NOT ALLOWED YOU HAVE ONLY4999", Text("Vincita"));
		Assert.Equal("1", Text("PuntataTot"));
		Assert.Contains("sound Errore", screen);
	}

	[Fact]
	public void PointsTabSwitchesTexture()
	{
		Begin("scena");
		Run("tap Scala");
		Assert.Equal("Punti", TextureOf("Scala"));
		Run("tap Scala");
		Assert.Equal("Omini", TextureOf("Scala"));
	}

	[Fact]
	public void TargetLoadsTheNextLevelAfterTheResult()
	{
		Begin("scena", 9990);
		UnityEngine.Random.InitState(1);
		Run("tap Bottone");
		Hand(3, 3, 3, 3, 3);
		Run("tap Bottone");
		// The loop waits up to 100 frames for the result instead of a fixed time.
		for (int i = 0; i < 100 && Text("BottoneTesto") != "NEW"; i++)
			Run("wait 0.05");
		Assert.Equal("YOU WIN 20 COINS", Text("Vincita"));
		// 9990, minus the stake of 1, plus the win of 20.
		Assert.Equal("10009", Text("Totale"));
		Run("wait 1.4");
		Assert.Equal("scena", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Livelli2", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeSoundAndTheGame()
	{
		Begin("scena");
		Run("wait 0.1", "tap PauseButton");
		Assert.Contains("[RESUME]\n[START MENU]\n[QUIT]", screen);
		Assert.Equal(0, AudioListener.volume);
		float paused = Time.time;
		// The app goes to the background and returns: the player's pause stays, with its menu.
		Run("pause", "resume", "wait 1", "tap Bottone");
		Assert.Contains("[RESUME]", screen);
		// Each frame adds Frame × Time.timeScale to Time.time, so an unchanged time means the
		// scale is 0; meanwhile the tap on PLAY changes nothing.
		Assert.Equal(paused, Time.time);
		Assert.Equal("PLAY", Text("BottoneTesto"));
		Run("click RESUME", "wait 0.1");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Time.time > paused);
		Assert.DoesNotContain("[RESUME]", screen);
	}

	[Fact]
	public void PauseMenuEscapeSystemPauseAndStartMenu()
	{
		Begin("scena");
		PauseMenu menu = Find<PauseMenu>();
		// pause sends OnApplicationPause(true) to the scripts on active objects.
		Run("pause");
		Assert.True(menu.pauseEnabled);
		Run("resume", "key Escape");
		Assert.Contains("window \"QUIT THE GAME?\"", screen);
		Run("click CANCEL", "wait 0.05");
		Assert.DoesNotContain("window", screen);
		Run("tap PauseButton", "click START MENU");
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DeckTurnsByRightAnglesExceptWhenPaused()
	{
		Begin("scena");
		UnityEngine.Random.InitState(3);
		// The deck has a Renderer, not a GUI element; the tap still lands on its centre, (320,
		// 264) on the 800 by 480 screen.
		Run("tap Mazzo");
		Vector3 turned = Named("Mazzo").transform.eulerAngles;
		Assert.Equal(0, turned.x);
		Assert.Equal(0, turned.y % 90);
		Assert.Equal(0, turned.z % 90);
		Assert.NotEqual(0, turned.y + turned.z);
		Run("tap PauseButton", "tap Mazzo");
		Assert.Equal(turned, Named("Mazzo").transform.eulerAngles);
	}

	[Fact]
	public void TutorialWalksToTheEnd()
	{
		Begin("Training");
		Run("tap Bottone");
		Assert.Equal("CHOOSE 1 OR MORE WRONG CARDS FOR CHANGE IT", Text("Vincita"));
		Run("tap CartaP2");
		Assert.Equal("CHOOSE THE BET MULTIPLICATION", Text("Vincita"));
		// Six taps run the multiplier through all five steps and back to +10.
		Run("tap PuntataDisplay", "tap PuntataDisplay", "tap PuntataDisplay", "tap PuntataDisplay", "tap PuntataDisplay", "tap PuntataDisplay");
		Assert.Equal("MAKE YOUR BET", Text("Vincita"));
		Run("tap PuntataButton");
		Assert.Equal("CLICK ON CONTINUE", Text("Vincita"));
		Run("tap TotaleDisplay");
		Assert.Contains("sound Error\n", screen);
		// wait 4.5 is 90 frames.
		Run("tap Bottone", "wait 4.5");
		Assert.Equal("CLICK FOR TO SEE THE POINTS TAB", Text("Vincita"));
		Run("tap Scala", "tap Scala");
		Assert.Equal("FINISH! CLICK OPTIONS FOR EXIT", Text("Vincita"));
		Run("tap PauseButton");
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LayoutFollowsTheScreen()
	{
		Begin("Splash");
		Run("wait 2.5");
		// The stub's Vector3 does not override Equals, so these compare all three floats exactly.
		Assert.Equal(new Vector3(4, 2, 0), Named("Tavolo").transform.position);
		Assert.Equal(new Vector3(6.4f, 2.4f, 1), Named("Tavolo").transform.localScale);
		Begin("Start");
		Run("wait 0.05");
		// With the 800-pixel width set by Player, a FontPercent of 5 gives 40.
		Assert.Equal(40, Named("Titolo").GetComponent<GUIText>().fontSize);
	}
}
