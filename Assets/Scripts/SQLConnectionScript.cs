/*
 * Reads and writes a MySQL database holding control bindings, highscores and saved game states in
 * the loaddata table. The class is plain C# rather than a MonoBehaviour, so Unity never calls its
 * Awake. Instead, every public method calls Awake itself first to rebuild the connection string.
 * It then creates a new MySqlConnection and runs either one query or a series of parameterized
 * commands on it. Read methods build their result lists row by row and return null when a
 * DataException is caught; write methods return nothing and discard a caught DataException.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MySql.Data.MySqlClient;
using System.Data;

public class SQLConnectionScript
{
	/// <summary>
	/// Each public method assigns a brand-new connection here before using it, so nothing is
	/// carried over between calls.
	/// </summary>
	MySqlConnection connection;

	/// <summary>
	/// Rebuilt on every Awake call; connectionString is only usable after Awake has run at least
	/// once.
	/// </summary>
	private string _server, _database, _userId, _password, _pooling, connectionString;
	/// <summary>
	/// Only RetrieveControls fills this field, replacing it with a new list on each call; the other
	/// read methods declare locals of the same name instead.
	/// </summary>
	private List<string> _data;

	// structure for conteiner highscores
	public struct highscoresStruct
	{
		/// <summary>
		/// Key value: read back by RetrieveHighscores and matched in the WHERE clause of
		/// UpdateHighscores.
		/// </summary>
		public int _id;
		public string _playerName;
		public int _win;
		public int _lost;
	}

	// structure for conteiner loaddata
	public struct loadDataStruct
	{
		/// <summary>
		/// Fields mirror the loaddata columns; InsertLoadData binds them in this same order.
		/// </summary>
		public int _id;
		public string _gameName;
		public string _gameType;
		public float _player1pos_x;
		public float _player1pos_y;
		public float _player1pos_z;
		public float _player2pos_x;
		public float _player2pos_y;
		public float _player2pos_z;
		public float _player1rot_x;
		public float _player1rot_y;
		public float _player1rot_z;
		public float _player2rot_x;
		public float _player2rot_y;
		public float _player2rot_z;
		public float _box1pos_x;
		public float _box1pos_y;
		public float _box1pos_z;
		public float _box2pos_x;
		public float _box2pos_y;
		public float _box2pos_z;
		public float _box1rot_x;
		public float _box1rot_y;
		public float _box1rot_z;
		public float _box2rot_x;
		public float _box2rot_y;
		public float _box2rot_z;
	}

	/// <summary>
	/// Sets up the connection string for the database.
	/// </summary>
	void Awake()
	{
		_server = "localhost";
		_database = "robotwars";
		_userId = "root";
		_password = string.Empty;
		_pooling = "true";

		// Joins the values into the semicolon-separated key=value form MySqlConnection parses,
		// e.g. starting Server=localhost;Database=robotwars; and ending Pooling=true;.
		connectionString = "Server=" + _server + ";Database=" + _database + ";User ID=" + _userId + ";Password=" + _password + ";Pooling=" + _pooling + ";";
	}

	/// <summary>
	/// Retrieves settings for control from the database.
	/// </summary>
	/// <returns>The controls from database.</returns>
	public List<string> RetrieveControls()
	{
		// Must come before the connection is created, since connectionString is set only by Awake.
		Awake();
		try
		{
			// A fresh list per call, so a list returned by an earlier call is not altered by this
			// one.
			_data = new List<string>();
			connection = new MySqlConnection(connectionString);
			connection.Open();
			
			MySqlCommand cmd = new MySqlCommand("SELECT * FROM controls ORDER BY id", connection);
			MySqlDataReader dataReader = cmd.ExecuteReader();
			
			// Each row appends four strings in a fixed order (id, action, player_One, player_Two),
			// so row r fills indices 4r to 4r+3; two rows give eight entries, and the second row's
			// action sits at index 5. UpdateControls expects this same flat layout.
			while (dataReader.Read())
			{
				_data.Add(dataReader["id"].ToString());
				_data.Add(dataReader["action"].ToString());
				_data.Add(dataReader["player_One"].ToString());
				_data.Add(dataReader["player_Two"].ToString());
			};
			
			connection.Close();
			
			connection.Dispose(); 
			
			return _data;
		}
		catch (DataException)
		{
			// A caught DataException yields null, not an empty list, so callers have to test for
			// null; exceptions of other types are not caught here and reach the caller.
			return null;
		}
	}

	/// <summary>
	/// Retrieves the highscores.
	/// </summary>
	/// <returns>The highscores.</returns>
	public List<highscoresStruct> RetrieveHighscores()
	{ 
		// Rebuilds connectionString first, as every public method does.
		Awake ();
		
		try
		{
			List<highscoresStruct> _data;
				_data = new List<highscoresStruct>();
				connection = new MySqlConnection(connectionString);
				connection.Open();
				
				// ORDER BY win without a direction sorts ascending, so the row with the fewest
				// wins comes first.
				MySqlCommand cmd = new MySqlCommand("SELECT * FROM highscores ORDER BY win", connection);
				MySqlDataReader dataReader = cmd.ExecuteReader();
				
				while (dataReader.Read())
				{
					// Declared without new, so all four fields must be assigned before the Add
					// below for the compiler's definite-assignment rule.
					highscoresStruct highscores;
					// These casts unbox directly, so the id, win and lost values must come back as
					// Int32; any other boxed type throws InvalidCastException.
					highscores._id = (int)dataReader["id"];
					highscores._playerName = dataReader["playerName"].ToString();
					highscores._win = (int)dataReader["win"];
					highscores._lost = (int)dataReader["lost"];
					
					_data.Add(highscores);
				};
				
				connection.Close();
				
				connection.Dispose(); 
				
				return _data;
		}
		catch (DataException)
		{
			return null;
		}
	}

	/// <summary>
	/// Reads every saved game into a list of loadDataStruct, following the same open, read, close
	/// pattern and null-on-DataException rule as RetrieveHighscores.
	/// </summary>
	public List<loadDataStruct> RetrieveLoadData()
	{ 
		Awake ();
		
		try
		{
			List<loadDataStruct> _data;
				_data = new List<loadDataStruct>();
				connection = new MySqlConnection(connectionString);
				connection.Open();
				
				MySqlCommand cmd = new MySqlCommand("SELECT * FROM loaddata ORDER BY id", connection);
				MySqlDataReader dataReader = cmd.ExecuteReader();
				
				while (dataReader.Read())
				{
					// Every one of the 27 fields is assigned before the Add below, which this
					// unconstructed local struct requires.
					loadDataStruct loadData;
					loadData._id = (int)dataReader["id"];
					loadData._gameName = dataReader["gameName"].ToString();
					loadData._gameType = dataReader["gameType"].ToString();
					// Unboxing to float needs each column to come back as a single-precision
					// value; a column read as double would throw InvalidCastException.
					loadData._player1pos_x = (float)dataReader["player1pos_x"];
					loadData._player1pos_y = (float)dataReader["player1pos_y"];
					loadData._player1pos_z = (float)dataReader["player1pos_z"];
					loadData._player2pos_x = (float)dataReader["player2pos_x"];
					loadData._player2pos_y = (float)dataReader["player2pos_y"];
					loadData._player2pos_z = (float)dataReader["player2pos_z"];
					loadData._player1rot_x = (float)dataReader["player1rot_x"];
					loadData._player1rot_y = (float)dataReader["player1rot_y"];
					loadData._player1rot_z = (float)dataReader["player1rot_z"];
					loadData._player2rot_x = (float)dataReader["player2rot_x"];
					loadData._player2rot_y = (float)dataReader["player2rot_y"];
					loadData._player2rot_z = (float)dataReader["player2rot_z"];
					loadData._box1pos_x = (float)dataReader["box1pos_x"];
					loadData._box1pos_y = (float)dataReader["box1pos_y"];
					loadData._box1pos_z = (float)dataReader["box1pos_z"];
					loadData._box2pos_x= (float)dataReader["box2pos_x"];
					loadData._box2pos_y= (float)dataReader["box2pos_y"];
					loadData._box2pos_z= (float)dataReader["box2pos_z"];
					loadData._box1rot_x = (float)dataReader["box1rot_x"];
					loadData._box1rot_y = (float)dataReader["box1rot_y"];
					loadData._box1rot_z = (float)dataReader["box1rot_z"];
					loadData._box2rot_x= (float)dataReader["box2rot_x"];
					loadData._box2rot_y= (float)dataReader["box2rot_y"];
					loadData._box2rot_z= (float)dataReader["box2rot_z"];
					
					_data.Add(loadData);
				};
				
				connection.Close();
				
				connection.Dispose(); 
				
				return _data;
		}
		catch (DataException)
		{
			// Null on DataException, as in the other read methods.
			return null;
		}
	}

	/// <summary>
	/// Deletes a single loadData record from the database based on the id passed in.
	/// </summary>
	/// <param name="id">Id of the record.</param>
	public void deleteLoadData(int id)
	{
		Awake();
		// A newly created connection starts Closed, so the state check below opens it; the using
		// block further down disposes it once the command has run.
		connection = new MySqlConnection(connectionString); 
		MySqlCommand cmd = null;
		
		try {
			string commandText = "DELETE FROM loaddata WHERE id=?id";
			//open connection
			if (connection.State.ToString() != "Open")
				connection.Open();
			//create command and assign the query and connection
			using (connection) {using (cmd = new MySqlCommand(commandText, connection)) {
				
					// The int id is bound as a VarChar parameter; the value travels as a parameter
					// rather than being pasted into the SQL text.
					MySqlParameter id_param = cmd.Parameters.Add("?id", MySqlDbType.VarChar);
					id_param.Value = id;
					// An id with no matching row deletes nothing and raises no error; the
					// affected-row count returned here is not used.
					cmd.ExecuteNonQuery();
			
		}}
		}
		catch (DataException) {}
		finally {
			
		}
	}
	
	/// <summary>
	/// Inserts the loadData into the database based on the data passed in.
	/// </summary>
	/// <param name="_loadData">Load data.</param>
	public void InsertLoadData(loadDataStruct _loadData)
	{
		Awake();
		connection = new MySqlConnection(connectionString); 
		MySqlCommand cmd = null;
		
		try {
			// No column list is given, so the 27 placeholders (id, gameName, gameType and 24
			// floats) are matched to the loaddata columns by position; their order has to follow
			// the table's column order, and a table with a different column count rejects the
			// insert.
			string commandText = "INSERT INTO loaddata values(?id, ?gameName, ?gameType, ?player1pos_x, ?player1pos_y, ?player1pos_z,"
				+ "?player2pos_x, ?player2pos_y, ?player2pos_z,?player1rot_x, ?player1rot_y, ?player1rot_z,"
				+"?player2rot_x, ?player2rot_y, ?player2rot_z,"
				+"?box1pos_x,    ?box1pos_y,    ?box1pos_z,   "
				+ "?box2pos_x,    ?box2pos_y,    ?box2pos_z,   "
				+ "?box1rot_x,    ?box1rot_y,    ?box1rot_z,   "
				+ "?box2rot_x,    ?box2rot_y,    ?box2rot_z"
				+ "   )";
			//open connection
			if (connection.State.ToString() != "Open")
				connection.Open();
			//create command and assign the query and connection
			using (connection) {using (cmd = new MySqlCommand(commandText, connection)) {
				
					// Each name passed to Add must match a placeholder above exactly; each one is
					// bound once from the field of the same name in the struct.
					MySqlParameter id_param = cmd.Parameters.Add("?id", MySqlDbType.Int32);
					id_param.Value = _loadData._id;	
					MySqlParameter gameName_param = cmd.Parameters.Add("?gameName", MySqlDbType.VarChar);
					gameName_param.Value = _loadData._gameName;
					MySqlParameter gameType_param = cmd.Parameters.Add("?gameType", MySqlDbType.VarChar);
					gameType_param.Value = _loadData._gameType;
					MySqlParameter player1pos_x_param = cmd.Parameters.Add("?player1pos_x", MySqlDbType.Float);
					player1pos_x_param.Value = _loadData._player1pos_x;
					MySqlParameter player1pos_y_param = cmd.Parameters.Add("?player1pos_y", MySqlDbType.Float);
					player1pos_y_param.Value = _loadData._player1pos_y;
					MySqlParameter player1pos_z_param = cmd.Parameters.Add("?player1pos_z", MySqlDbType.Float);
					player1pos_z_param.Value = _loadData._player1pos_z;
					MySqlParameter player2pos_x_param = cmd.Parameters.Add("?player2pos_x", MySqlDbType.Float);
					player2pos_x_param.Value = _loadData._player2pos_x;
					MySqlParameter player2pos_y_param = cmd.Parameters.Add("?player2pos_y", MySqlDbType.Float);
					player2pos_y_param.Value = _loadData._player2pos_y;
					MySqlParameter player2pos_z_param = cmd.Parameters.Add("?player2pos_z", MySqlDbType.Float);
					player2pos_z_param.Value = _loadData._player2pos_z;
					MySqlParameter player1rot_x_param = cmd.Parameters.Add("?player1rot_x", MySqlDbType.Float);
					player1rot_x_param.Value = _loadData._player1rot_x;
					MySqlParameter player1rot_y_param = cmd.Parameters.Add("?player1rot_y", MySqlDbType.Float);
					player1rot_y_param.Value = _loadData._player1rot_y;
					MySqlParameter player1rot_z_param = cmd.Parameters.Add("?player1rot_z", MySqlDbType.Float);
					player1rot_z_param.Value = _loadData._player1rot_z;
					MySqlParameter player2rot_x_param = cmd.Parameters.Add("?player2rot_x", MySqlDbType.Float);
					player2rot_x_param.Value = _loadData._player2rot_x;
					MySqlParameter player2rot_y_param = cmd.Parameters.Add("?player2rot_y", MySqlDbType.Float);
					player2rot_y_param.Value = _loadData._player2rot_y;
					MySqlParameter player2rot_z_param = cmd.Parameters.Add("?player2rot_z", MySqlDbType.Float);
					player2rot_z_param.Value = _loadData._player2rot_z;
					MySqlParameter box1pos_x_param = cmd.Parameters.Add("?box1pos_x", MySqlDbType.Float);
					box1pos_x_param.Value = _loadData._box1pos_x;
					MySqlParameter box1pos_y_param = cmd.Parameters.Add("?box1pos_y", MySqlDbType.Float);
					box1pos_y_param.Value = _loadData._box1pos_y;
					MySqlParameter box1pos_z_param = cmd.Parameters.Add("?box1pos_z", MySqlDbType.Float);
					box1pos_z_param.Value = _loadData._box1pos_z;
					MySqlParameter box2pos_x_param = cmd.Parameters.Add("?box2pos_x", MySqlDbType.Float);
					box2pos_x_param.Value = _loadData._box2pos_x;
					MySqlParameter box2pos_y_param = cmd.Parameters.Add("?box2pos_y", MySqlDbType.Float);
					box2pos_y_param.Value = _loadData._box2pos_y;
					MySqlParameter box2pos_z_param = cmd.Parameters.Add("?box2pos_z", MySqlDbType.Float);
					box2pos_z_param.Value = _loadData._box2pos_z;
					MySqlParameter box1rot_x_param = cmd.Parameters.Add("?box1rot_x", MySqlDbType.Float);
					box1rot_x_param.Value = _loadData._box1rot_x;
					MySqlParameter box1rot_y_param = cmd.Parameters.Add("?box1rot_y", MySqlDbType.Float);
					box1rot_y_param.Value = _loadData._box1rot_y;
					MySqlParameter box1rot_z_param = cmd.Parameters.Add("?box1rot_z", MySqlDbType.Float);
					box1rot_z_param.Value = _loadData._box1rot_z;
					MySqlParameter box2rot_x_param = cmd.Parameters.Add("?box2rot_x", MySqlDbType.Float);
					box2rot_x_param.Value = _loadData._box2rot_x;
					MySqlParameter box2rot_y_param = cmd.Parameters.Add("?box2rot_y", MySqlDbType.Float);
					box2rot_y_param.Value = _loadData._box2rot_y;
					MySqlParameter box2rot_z_param = cmd.Parameters.Add("?box2rot_z", MySqlDbType.Float);
					box2rot_z_param.Value = _loadData._box2rot_z;
					
					// Runs the single insert; the command and then the connection are disposed as
					// the two using blocks end.
					cmd.ExecuteNonQuery();
			
		}}	}
		catch (DataException) {}
		finally {
			
		}
	}

	/// <summary>
	/// Inserts the highscores.
	/// </summary>
	/// <param name="_Highscores">_ highscores.</param>
	public void InsertHighscores(highscoresStruct _Highscores)
	{
		Awake();
		connection = new MySqlConnection(connectionString); 
		MySqlCommand cmd = null;
		
		try {
			// Positional insert of four values (id, playerName, win, lost) in the table's column
			// order.
			string commandText = "INSERT INTO highscores values(?id, ?playerName, ?win, ?lost )";
			//open connection
			if (connection.State.ToString() != "Open")
				connection.Open();
			//create command and assign the query and connection
			using (connection) {using (cmd = new MySqlCommand(commandText, connection)) {
				
					// The id is bound as VarChar here, while win and lost are bound as Int32.
					MySqlParameter id_param = cmd.Parameters.Add("?id", MySqlDbType.VarChar);
					id_param.Value = _Highscores._id;	
					MySqlParameter name_param = cmd.Parameters.Add("?playerName", MySqlDbType.VarChar);
					name_param.Value = _Highscores._playerName;
					MySqlParameter win_param = cmd.Parameters.Add("?win", MySqlDbType.Int32);
					win_param.Value = _Highscores._win;
					MySqlParameter lost_param = cmd.Parameters.Add("?lost", MySqlDbType.Int32);
					lost_param.Value = _Highscores._lost;
					
					cmd.ExecuteNonQuery();
			
		}}}
		catch (DataException) {
		}
		finally {
		}
	}

	/// <summary>
	/// Updates the controls from the database based on the data passed in
	/// </summary>
	/// <param name="_Controls">_ controls.</param>
	public void UpdateControls(List<string> _Controls)
	{
		Awake();
		connection = new MySqlConnection(connectionString); 
		MySqlCommand cmd = null;
		
		try {
			// ?id appears in both SET and WHERE, so each row's id is rewritten to the value it
			// already matched; only the action and the two player bindings change.
			string commandText = "UPDATE controls SET id=?id, Action=?action, player_One=?player_One, player_Two=?player_Two WHERE id=?id";
			//open connection
			if (connection.State.ToString() != "Open")
				connection.Open();
			//create command and assign the query and connection
			using (connection) {
				// Integer division drops a trailing partial group: ten strings give two updates
				// and the last two entries are ignored. An empty list runs no update, but the
				// connection has still been opened.
				for(int i = 0; i < _Controls.Count/4; i++)
				{
					// A new command per row, all sharing the one connection, which stays open
					// until the outer using block ends.
					using (cmd = new MySqlCommand(commandText, connection)) 
					{
						
						MySqlParameter id_param = cmd.Parameters.Add("?id", MySqlDbType.VarChar);
						// Row i's values sit at indices 4i to 4i+3, e.g. i = 1 reads indices 4, 5,
						// 6 and 7.
						id_param.Value = _Controls[0 + i * 4];
						MySqlParameter action_param = cmd.Parameters.Add("?action", MySqlDbType.VarChar);
						action_param.Value = _Controls[1 + i * 4];	
						MySqlParameter player_One_id_param = cmd.Parameters.Add("?player_One", MySqlDbType.VarChar);
						player_One_id_param.Value = _Controls[2 + i * 4];
						MySqlParameter player_Two_param = cmd.Parameters.Add("?player_Two", MySqlDbType.VarChar);
						player_Two_param.Value = _Controls[3 + i * 4];
						
						cmd.ExecuteNonQuery();
					}	
				}
			}
		}
		catch (DataException) {}
		finally {}
	}

	/// <summary>
	/// Updates the highscores.
	/// </summary>
	/// <param name="_Highscores">_ highscores.</param>
	public void UpdateHighscores(highscoresStruct _Highscores)
	{
		Awake();
		connection = new MySqlConnection(connectionString); 
		MySqlCommand cmd = null;
		
		try {
			// The id is used only to find the row and is never changed; an id with no matching row
			// updates nothing.
			string commandText = "UPDATE highscores SET  playerName=?playerName, win=?win, lost=?lost WHERE id=?id";
			//open connection
			if (connection.State.ToString() != "Open")
				connection.Open();
			//create command and assign the query and connection
			using (connection) {using (cmd = new MySqlCommand(commandText, connection)) {
					
					MySqlParameter id_param = cmd.Parameters.Add("?id", MySqlDbType.VarChar);
					id_param.Value = _Highscores._id;
					MySqlParameter name_param = cmd.Parameters.Add("?playerName", MySqlDbType.VarChar);
					name_param.Value = _Highscores._playerName;
					// win and lost are bound as VarChar here, unlike the Int32 binding
					// InsertHighscores uses.
					MySqlParameter win_param = cmd.Parameters.Add("?win", MySqlDbType.VarChar);
					win_param.Value = _Highscores._win;
					MySqlParameter lost_param = cmd.Parameters.Add("?lost", MySqlDbType.VarChar);
					lost_param.Value = _Highscores._lost;

					cmd.ExecuteNonQuery();
			
				}}}
		catch (DataException) {}
		finally {}
	}
}
