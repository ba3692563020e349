/*
 * Checks the OldTown spawn points, how a finished match updates existing highscore rows, and how a
 * new save replaces the oldest once five are stored.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SlipTests : GameTest
{
	[Fact]
	public void ARobotThatDiesInOldTownRespawnsAtAnOldTownSpawnPoint()
	{
		StartMatch("OldTown");
		ShootOneLife();
		Vector3 spawn = Find("Robot2").transform.position;
		// A dead robot in OldTown must come back on one of these five OldTown points.
		Assert.Contains((spawn.x, spawn.z), new[] { (88f, -66f), (-31f, -78f), (68f, 83f), (-17f, 40f), (24f, -4f) });
	}

	[Fact]
	public void TheEndOfAMatchKeepsTheCountsThatDoNotChange()
	{
		// After player 1 wins, the rows become 3 wins and 3 lost for the winner and 4 wins and 6
		// lost for the loser: only one count of each changes.
		Sql("INSERT INTO robotwars.highscores VALUES (0, 'Alice', 2, 3), (0, 'Bob', 4, 5)");
		StartMatch("Desert");
		ShootOneLife();
		ShootOneLife();
		ShootOneLife();
		Assert.Equal(new[] { new object[] { "Alice", 3, 3 }, new object[] { "Bob", 4, 6 } }, Sql("SELECT playerName, win, lost FROM robotwars.highscores ORDER BY playerName"));
	}

	[Fact]
	public void ASaveWithFiveListedReplacesTheOldest()
	{
		// With five saves stored, each new save drops the lowest id and is added last.
		for(int i = 1; i <= 5; i++)
			Save("Save " + i, "Desert");
		StartMatch("Desert");
		Play("press Escape", "click Save game");
		Assert.Equal(new[] { "Save 2", "Save 3", "Save 4", "Save 5", "Alice VS Bob" }, Sql("SELECT gameName FROM robotwars.loaddata ORDER BY id").Select(row => (string)row[0]));

		Play("click Save game");
		Assert.Equal(new[] { "Save 3", "Save 4", "Save 5", "Alice VS Bob", "Alice VS Bob" }, Sql("SELECT gameName FROM robotwars.loaddata ORDER BY id").Select(row => (string)row[0]));
	}
}
