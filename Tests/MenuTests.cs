/*
 * Drives the main menu with clicks, hovers, typing and key presses, starting each test from one
 * highscore row and one saved Room game in the database. The tests check where the camera goes,
 * what each panel draws, how menu items animate, how names and battlegrounds are taken, key
 * rebinding, and the highscore and save lists. Tests that change the database reload the menu
 * before looking.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	public MenuTests()
	{
		Sql("INSERT INTO robotwars.highscores VALUES (0, 'Ann', 2, 1)");
		Save("Ann VS Ben", "Room");
		// The menu is loaded only after the rows are stored, so its scripts can see them.
		Host.Load("mainMenu");
	}

	[Theory]
	[InlineData("Options", "OptionsView", "button: W")]
	[InlineData("Instructions", "InstructionsView", "label: Player 1 Controls:")]
	[InlineData("Highscores", "HighscoresView", "label: Ann")]
	[InlineData("Load Game", "LoadGameView", "button: Game Type: Room")]
	[InlineData("New Game", "NewGameView", "field: Enter Player 1 Name Here")]
	public void EachMenuItemMovesTheCameraToItsViewAndBackReturns(string item, string view, string panel)
	{
		// 90 frames (1.5 s) must bring the main camera to within 0.1 of the item's view, with that
		// view's panel drawn.
		string shown = Play("click " + item, "wait 90", "look");
		Assert.True(Distance(Camera.main.transform.position, Find(view).transform.position) < 0.1f);
		Assert.Contains(panel, shown);

		// Back returns the camera to MainView, hides the panel, turns the input blocker on and
		// clears the ready and options flags.
		shown = Play("click Back", "wait 90", "look");
		Assert.True(Distance(Camera.main.transform.position, Find("MainView").transform.position) < 0.1f);
		Assert.DoesNotContain(panel, shown);
		Assert.True(Find("InputBlocker").activeSelf);
		Assert.False(InputBoxesScript._ready);
		Assert.False(OptionsScript._options);
	}

	[Fact]
	public void HoveringAMenuItemPlaysItsClipForwardAndLeavingPlaysItBackward()
	{
		Play("hover Options");
		AnimationState clip = Find("Options").GetComponent<Animation>()["TextIn_Options"];
		Assert.True(Find("Options").GetComponent<Animation>().IsPlaying("TextIn_Options"));
		Assert.Equal(1, clip.speed);
		float reached = clip.time;

		// Leaving reverses the same clip (speed -1), so its time falls below the time reached.
		Play("leave Options");
		Assert.Equal(-1, clip.speed);
		Assert.True(clip.time < reached);

		// Left once the clip has ended, it plays backward from its end.
		Play("hover Options", "wait 90", "leave Options");
		// After 90 frames the one-second clip has ended, yet leaving plays it backward from near
		// its end (time above 0.9).
		Assert.True(Find("Options").GetComponent<Animation>().IsPlaying("TextIn_Options"));
		Assert.True(clip.time > 0.9f);
	}

	[Fact]
	public void QuitQuits()
	{
		Assert.Contains("quit", Play("click Quit"));
	}

	[Fact]
	public void NewGameTakesTheNamesAndABattlegroundOnlyAfterContinue()
	{
		// A 26-letter name is cut to its first 20 letters in both the field and the stored name.
		Play("click New Game", "type 1 Abcdefghijklmnopqrstuvwxyz", "type 2 Bob");
		Assert.Equal("Abcdefghijklmnopqrst", HealthScript_Player1._player1name);
		string shown = Play("look");
		Assert.Contains("field: Abcdefghijklmnopqrst", shown);
		Assert.Contains("field: Bob", shown);

		// Before continue, clicking a battleground loads no level.
		Assert.DoesNotContain("level:", Play("click NewGame_Labyrinth"));

		Play("click continue", "hover NewGame_Labyrinth");
		Assert.True(Find("NewGame_Labyrinth").GetComponent<Animation>().IsPlaying("NewGame_Labyrinth"));
		Assert.Contains("level: Labyrinth", Play("click NewGame_Labyrinth"));
		Assert.Equal("Bob", HealthScript_Player2._player2name);
	}

	[Fact]
	public void InstructionsShowBothPlayersKeysFromTheDatabase()
	{
		Sql("UPDATE robotwars.controls SET player_One = 'I', player_Two = 'Keypad8' WHERE id = 1");
		Host.Load("mainMenu");
		string shown = Play("click Instructions", "look");
		Assert.Contains(@"Player 1 Controls:\n\nI - Move Forward \nS - Move Backwards \nA - Turn Left \nD - Turn Right \nSpace - Shoot", shown);
		// Player 2's other keys keep their values from the database script: DownArrow, LeftArrow,
		// RightArrow and KeypadEnter.
		Assert.Contains(@"Player 2 Controls:\n\nKeypad8 - Move Forward \nDownArrow - Move Backwards \nLeftArrow - Turn Left \nRightArrow - Turn Right \nKeypadEnter - Shoot", shown);
	}

	[Fact]
	public void OptionsRebindAKeyAndStoreIt()
	{
		// Clicking the W button then pressing UpArrow rebinds player 1's forward key; the new name
		// shows on the button, is stored in row 1 and survives a reload.
		string shown = Play("click Options", "click W", "press UpArrow", "look");
		Assert.StartsWith("button: UpArrow", shown.Substring(shown.IndexOf("button:")));
		Assert.Equal("UpArrow", Sql("SELECT player_One FROM robotwars.controls WHERE id = 1")[0][0]);

		Host.Load("mainMenu");
		Assert.Contains(@"Player 1 Controls:\n\nUpArrow - Move Forward", Play("click Instructions", "look"));
	}

	[Fact]
	public void HighscoresListSevenRowsFewestWinsFirst()
	{
		// P0 to P7 get 10 down to 3 wins; with Ann's 2 wins, fewest first gives Ann, P7, P6 … P2,
		// three labels a row, and P1 and P0 are left out.
		for(int i = 0; i < 8; i++)
			Sql("INSERT INTO robotwars.highscores VALUES (0, ?p0, ?p1, ?p2)", "P" + i, 10 - i, i);
		Host.Load("mainMenu");
		string shown = Play("click Highscores", "look");
		string[] labels = shown.Substring(shown.IndexOf("label:")).Split('\n');
		Assert.Equal(new[] { "label: Ann", "label: 2", "label: 1", "label: P7", "label: 3", "label: 7" }, labels[0..6]);
		// Index 18 begins the seventh row (18 / 3 = 6 counting from 0), which is P2 with 8 wins.
		Assert.Equal("label: P2", labels[18]);
		Assert.Equal(22, labels.Length);
	}

	[Fact]
	public void LoadGameListsEachSave()
	{
		Save("Cy VS Di", "OldTown");
		Host.Load("mainMenu");
		string shown = Play("click Load Game", "look");
		// Each button shows the level and the save's name on two lines.
		Assert.Contains(@"button: Game Type: Room\nGame Name: Ann VS Ben", shown);
		Assert.Contains(@"button: Game Type: OldTown\nGame Name: Cy VS Di", shown);
	}
}
