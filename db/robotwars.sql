-- The game's database: key bindings, highscores and saved games. Running it again resets it.
DROP DATABASE IF EXISTS robotwars;
CREATE DATABASE robotwars;
USE robotwars;

CREATE TABLE controls (
	id INT PRIMARY KEY,
	action VARCHAR(20) NOT NULL,
	player_One VARCHAR(20) NOT NULL,
	player_Two VARCHAR(20) NOT NULL
);

INSERT INTO controls VALUES
	(1, 'Forward', 'W', 'UpArrow'),
	(2, 'Backward', 'S', 'DownArrow'),
	(3, 'Left', 'A', 'LeftArrow'),
	(4, 'Right', 'D', 'RightArrow'),
	(5, 'Shoot', 'Space', 'KeypadEnter');

CREATE TABLE highscores (
	id INT AUTO_INCREMENT PRIMARY KEY,
	playerName VARCHAR(20) NOT NULL,
	win INT NOT NULL,
	lost INT NOT NULL
);

CREATE TABLE loaddata (
	id INT AUTO_INCREMENT PRIMARY KEY,
	gameName VARCHAR(45) NOT NULL,
	gameType VARCHAR(20) NOT NULL,
	player1pos_x FLOAT NOT NULL, player1pos_y FLOAT NOT NULL, player1pos_z FLOAT NOT NULL,
	player2pos_x FLOAT NOT NULL, player2pos_y FLOAT NOT NULL, player2pos_z FLOAT NOT NULL,
	player1rot_x FLOAT NOT NULL, player1rot_y FLOAT NOT NULL, player1rot_z FLOAT NOT NULL,
	player2rot_x FLOAT NOT NULL, player2rot_y FLOAT NOT NULL, player2rot_z FLOAT NOT NULL,
	box1pos_x FLOAT NOT NULL, box1pos_y FLOAT NOT NULL, box1pos_z FLOAT NOT NULL,
	box2pos_x FLOAT NOT NULL, box2pos_y FLOAT NOT NULL, box2pos_z FLOAT NOT NULL,
	box1rot_x FLOAT NOT NULL, box1rot_y FLOAT NOT NULL, box1rot_z FLOAT NOT NULL,
	box2rot_x FLOAT NOT NULL, box2rot_y FLOAT NOT NULL, box2rot_z FLOAT NOT NULL
);
