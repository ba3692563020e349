/*
 * Plays matches through typed commands and checks the results against the game objects, the
 * scripts' static fields and rows in the robotwars database. Most tests first name both players
 * and pick a battleground through the menu, then press keys for a number of 1/60 s frames. The
 * expected distances and angles follow from those frame counts. The tests cover movement,
 * shooting, respawning, the end of a match, pausing and saving, loading, the light, the menu's
 * cubes and the door.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	[Fact]
	public void EachRobotMovesAndTurnsWithItsOwnKeys()
	{
		// Player 1's forward key becomes I, so holding W for 60 frames must leave z at its start
		// of 30.
		Sql("UPDATE robotwars.controls SET player_One = 'I' WHERE id = 1");
		StartMatch("Desert");
		Transform robot1 = Find("Robot1").transform, robot2 = Find("Robot2").transform;
		Animator animator1 = Find("Robot1").GetComponent<Animator>();

		Play("press W 60");
		Assert.Equal(30, robot1.position.z, 2);
		// 60 frames is one second; z going from 30 to 35 means 5 units a second forward.
		Play("press I 60");
		Assert.Equal(35, robot1.position.z, 1);
		Assert.Equal(2f, animator1.GetFloat("Move"));
		Assert.False(animator1.GetBool("Back"));
		// Half a second backward at the same speed: 35 - 2.5 = 32.5.
		Play("press S 30");
		Assert.Equal(32.5f, robot1.position.z, 1);
		Assert.True(animator1.GetBool("Back"));
		// 54 frames is 0.9 s for 90 degrees, that is 100 degrees a second.
		Play("press D 54");
		Assert.Equal(90, robot1.eulerAngles.y, 1);
		Play("press Space");
		Assert.True(animator1.GetBool("Shooting"));
		// With only Q held, the test expects the robot to stand still: Move 0, Shooting cleared, z
		// unchanged.
		Play("press Q 30");
		Assert.Equal(0f, animator1.GetFloat("Move"));
		Assert.False(animator1.GetBool("Shooting"));
		Assert.Equal(32.5f, robot1.position.z, 1);

		// Robot2 starts at z 40 facing 180, so a second forward takes it to 35, and 0.9 s of
		// LeftArrow turns it from 180 to 90.
		Play("press UpArrow 60", "press LeftArrow 54");
		Assert.Equal(35, robot2.position.z, 1);
		Assert.Equal(90, robot2.eulerAngles.y, 1);
	}

	[Fact]
	public void ShotsHitTheRobotInFrontOnly()
	{
		StartMatch("Desert");
		// With the robots facing each other, 10 frames of fire take player 2 from 50 to 40 and 5
		// frames take player 1 to 45; each HUD shows health, name and lives in that order.
		string shown = Play("press Space 10", "press KeypadEnter 5", "look");
		Assert.Equal(40, HealthScript_Player2._health);
		Assert.Equal(45, HealthScript_Player1._health);
		Assert.Contains("label: Health : 45\nlabel: Alice\nlabel: Lives : 3", shown);
		Assert.Contains("label: Health : 40\nlabel: Bob\nlabel: Lives : 3", shown);

		// Turned 90 degrees away, player 1 misses. Turned back with Robot2 moved 110 units ahead,
		// the test expects no hit either.
		Play("press D 54", "press Space 10");
		Assert.Equal(40, HealthScript_Player2._health);
		Find("Robot2").transform.position = new Vector3(30, 0, 140);
		Play("press A 54", "press Space 10");
		Assert.Equal(40, HealthScript_Player2._health);
	}

	[Fact]
	public void ALostLifeRespawnsTheRobotAtASpawnPointThreeSecondsLater()
	{
		StartMatch("Labyrinth");
		// 51 frames of fire empty player 2's 50 health, so one life is lost and Dead is set.
		Play("press Space 51");
		Assert.Contains("Lives : 2", Play("look"));
		Assert.True(Find("Robot2").GetComponent<Animator>().GetBool("Dead"));

		// 170 frames after the shooting (about 2.8 s) the robot is still at x 30. By 180 frames it
		// stands on one of the four Labyrinth spawn points with full health again.
		Play("wait 170");
		Assert.Equal(30, Find("Robot2").transform.position.x);
		Play("wait 10");
		Vector3 spawn = Find("Robot2").transform.position;
		Assert.Contains((spawn.x, spawn.z), new[] { (84f, -34f), (38f, -55f), (44f, -38f), (65f, -32f) });
		Assert.Equal(50, HealthScript_Player2._health);
		Assert.False(Find("Robot2").GetComponent<Animator>().GetBool("Dead"));
	}

	[Fact]
	public void TheLastLifeEndsTheMatchWithAWinAndALossInTheHighscores()
	{
		StartMatch("Desert");
		// ShootOneLife puts Robot2 back in front and waits 190 frames for the respawn; the third
		// life lost loads player 1's winner screen.
		ShootOneLife();
		ShootOneLife();
		string shown = ShootOneLife();
		Assert.Contains("level: player1WinGame", shown);
		Assert.Equal(new[] { new object[] { "Alice", 1, 0 }, new object[] { "Bob", 0, 1 } }, Sql("SELECT playerName, win, lost FROM robotwars.highscores ORDER BY playerName"));

		Assert.Contains("button: Player 1 WINS!", Play("look"));
		Assert.Contains("level: mainMenu", Play("click Player 1 WINS!"));
	}

	[Fact]
	public void PauseStopsTimeAndSaveStoresBothRobots()
	{
		StartMatch("Desert");
		// W moves 30 to 35 in one second. After Escape, timeScale 0 makes deltaTime 0 in Frame, so
		// another second of W leaves z at 35.
		Play("press W 60");
		Play("press Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Screen.showCursor);
		Play("press W 60");
		Assert.Equal(35, Find("Robot1").transform.position.z, 1);

		Play("click Save game");
		object[] save = Sql("SELECT gameName, gameType, player1pos_x, player1pos_y, player1pos_z, player2pos_x, player2pos_y, player2pos_z, player1rot_y, player2rot_y FROM robotwars.loaddata").Single();
		Assert.Equal(new object[] { "Alice VS Bob", "Desert" }, save[0..2]);
		// The saved positions and y angles are rounded: Robot1 at (30, 0, 35) with yaw 0, Robot2
		// at (30, 0, 40) with yaw 180.
		Assert.Equal(new[] { 30, 0, 35, 30, 0, 40, 0, 180 }, save[2..].Select(v => (int)System.Math.Round((float)v)));

		Play("press Escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Screen.showCursor);
		Assert.Contains("quit", Play("press Escape", "click Exit To Windows"));
	}

	[Fact]
	public void ASaveLoadsItsLevelWithTheRobotsNamesAndBoxesWhereTheyWere()
	{
		// Values in table order: both robots' positions, their rotations, then both boxes'
		// positions and rotations, each as x, y, z.
		Save("Cy VS Di", "OldTown", 1, 0, 2, 3, 0, 4, 0, 90, 0, 0, 270, 0, 5, 0, 6, 7, 0, 8, 0, 45, 0, 0, 135, 0);
		Host.Load("mainMenu");
		// The click matches the save's button by the prefix "Game Type: OldTown".
		Assert.Contains("level: OldTown", Play("click Load Game", "click Game Type: OldTown"));
		Assert.Equal("(1.00, 0.00, 2.00) eulerAngles (0.00, 90.00, 0.00)", Play("look Robot1").Split(" position ")[1].Trim());
		Assert.Equal("(3.00, 0.00, 4.00) eulerAngles (0.00, 270.00, 0.00)", Play("look Robot2").Split(" position ")[1].Trim());
		Assert.Equal("(5.00, 0.00, 6.00) eulerAngles (0.00, 45.00, 0.00)", Play("look Box1").Split(" position ")[1].Trim());
		Assert.Equal("(7.00, 0.00, 8.00) eulerAngles (0.00, 135.00, 0.00)", Play("look Box2").Split(" position ")[1].Trim());
		Assert.Equal("Cy", HealthScript_Player1._player1name);
		Assert.Equal("Di", HealthScript_Player2._player2name);
	}

	[Fact]
	public void TheLightFlickersWithABulbSoundEachTimeItGoesOff()
	{
		StartMatch("Room");
		Light light = Find("Light").GetComponent<Light>();
		AudioSource audio = Find("Light").GetComponent<AudioSource>();
		AudioClip[] bulbs = Find("Light").GetComponent<FlickeringLightScript>()._bulbSound;
		int offs = 0, ons = 0;
		// 300 frames is five seconds. The clip is cleared before each frame, so a clip found
		// afterwards was chosen during that frame.
		for(int frame = 0; frame < 300; frame++)
		{
			bool wasOn = light.enabled;
			audio.clip = null;
			Play("wait 1");
			if(wasOn && !light.enabled)
			{
				offs++;
				Assert.Contains(audio.clip, bulbs);
				Assert.True(audio.isPlaying);
			}
			else
				Assert.Null(audio.clip);
			ons += !wasOn && light.enabled ? 1 : 0;
		}
		Assert.InRange(offs, 5, 25);
		// Each time the light comes back on, it went off earlier; the last flicker may still be
		// off when the loop ends.
		Assert.InRange(ons, offs - 1, offs);
	}

	[Fact]
	public void TheMenuShootsACubeFromEachSideEachFrameAndRemovesItASecondLater()
	{
		Host.Load("mainMenu");
		// After two frames the first left cube is still at its start x of -60, moving right, and
		// the first right cube moves left.
		Play("wait 2");
		GameObject left = GameObject.HostScene.First(go => go.GetComponent<CubeLeftScript>() != null);
		GameObject right = GameObject.HostScene.First(go => go.GetComponent<CubeRightScript>() != null);
		Assert.Equal(-60, left.transform.position.x);
		Assert.InRange(left.transform.position.y, -50, 50);
		Assert.True(left.rigidbody.velocity.x > 0);
		Assert.True(right.rigidbody.velocity.x < 0);

		// After 72 frames in all (1.2 s) the first cube is gone and 60 to 62 left cubes remain:
		// about one a frame for one second.
		Play("wait 70");
		Assert.DoesNotContain(left, GameObject.HostScene);
		Assert.InRange(GameObject.HostScene.Count(go => go.GetComponent<CubeLeftScript>() != null), 60, 62);
	}

	[Fact]
	public void FOpensAndClosesTheDoorOnlyFromInsideItsTrigger()
	{
		StartMatch("Room");
		// Outside the trigger, F leaves the door at 0 degrees.
		Play("press F", "wait 120");
		Assert.Equal(0, Find("Door").transform.eulerAngles.y, 1);

		Play("enter Door", "press F", "wait 5");
		float opening = Find("Door").transform.eulerAngles.y;
		Assert.InRange(opening, 1, 20);
		Play("wait 240");
		// Inside the trigger, F starts the door turning; 245 frames later it rests at 80 degrees.
		Assert.Equal(80, Find("Door").transform.eulerAngles.y, 0);

		// F closes it again, and after leaving the trigger, F no longer opens it.
		Play("press F", "wait 300", "exit Door");
		Assert.InRange(Find("Door").transform.eulerAngles.y, 0, 1);
		Play("press F", "wait 120");
		Assert.InRange(Find("Door").transform.eulerAngles.y, 0, 1);
	}
}
