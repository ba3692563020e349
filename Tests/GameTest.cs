using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;
using UnityEngine;
using Xunit;

// The scripts and the stand-in keep their state in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new start of the game would: db/robotwars.sql loaded anew, the scripts'
/// static fields at their first values, and a new Host.
/// </summary>
public abstract class GameTest
{
	protected readonly Host Host;

	/// <summary>The scripts' static fields with the values they start with, read before any test runs.</summary>
	static readonly Dictionary<FieldInfo, object> _firstValues = typeof(CameraScript).Assembly.GetTypes()
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(field => !field.IsLiteral && !field.IsInitOnly)
		.ToDictionary(field => field, field => field.GetValue(null));

	protected GameTest()
	{
		Sql(File.ReadAllText("robotwars.sql"));
		foreach(KeyValuePair<FieldInfo, object> first in _firstValues)
			first.Key.SetValue(null, first.Value);
		Host = new Host();
	}

	/// <summary>Runs SQL against the game's server and returns the rows it reads.</summary>
	protected static List<object[]> Sql(string text, params object[] values)
	{
		using MySqlConnection connection = new MySqlConnection("Server=localhost;User ID=root;Password=;");
		connection.Open();
		using MySqlCommand command = new MySqlCommand(text, connection);
		for(int i = 0; i < values.Length; i++)
			command.Parameters.AddWithValue("?p" + i, values[i]);
		using MySqlDataReader reader = command.ExecuteReader();
		List<object[]> rows = new List<object[]>();
		while(reader.Read())
		{
			object[] row = new object[reader.FieldCount];
			reader.GetValues(row);
			rows.Add(row);
		}
		return rows;
	}

	/// <summary>Stores a save in loaddata: its name, its level, then the 24 positions and rotations in the table's order (zeros where left out).</summary>
	protected static void Save(string gameName, string gameType, params float[] values)
	{
		object[] row = new object[] { gameName, gameType }.Concat(values.Cast<object>()).Concat(Enumerable.Repeat((object)0f, 24 - values.Length)).ToArray();
		Sql("INSERT INTO robotwars.loaddata VALUES (0, " + string.Join(", ", Enumerable.Range(0, 26).Select(i => "?p" + i)) + ")", row);
	}

	protected GameObject Find(string name)
	{
		return Host.Find(name);
	}

	/// <summary>Runs the commands in turn and returns all that they print.</summary>
	protected string Play(params string[] commands)
	{
		return string.Concat(commands.Select(Host.Run));
	}

	protected static float Distance(Vector3 a, Vector3 b)
	{
		Vector3 d = a - b;
		return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	/// <summary>Names both players in the menu and starts a match in the battleground.</summary>
	protected string StartMatch(string battleground, string player1 = "Alice", string player2 = "Bob")
	{
		Host.Load("mainMenu");
		return Play("click New Game", "type 1 " + player1, "type 2 " + player2, "click continue", "click NewGame_" + battleground);
	}

	/// <summary>Player 1 shoots until player 2 loses a life, then waits for the respawn.</summary>
	protected string ShootOneLife()
	{
		Find("Robot2").transform.position = new Vector3(30, 0, 40);
		return Play("press Space 51", "wait 190");
	}
}
