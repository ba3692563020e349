/*
 * Moves the main camera toward the anchor of whichever static view flag is set. MouseScript clicks
 * set these flags, and the GUI scripts read them to decide what to draw.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
	
	public Transform _optionsCam, _instructionsCam, _mainCam, _newGameCam, _loadGameCam, _highscoresCam;
	public GameObject _InputBlocker;
	
	public static bool _options, _instructions, _main, _newGame, _loadGame, _highscores;
	private int _cameraSpeed = 5;
	
	void Start() {
		// The cursor is shown here because PauseSaveScript hides it in the arena scenes.
		Screen.showCursor = true;
	}
	
	void Update () {
		// Flags are tested in a fixed order, so the first true one wins. For example, _newGame
		// beats _main when both are set.
		if(_options) {
			// Each frame covers Time.deltaTime*5 of the remaining gap, about 8% at 60 fps, so the
			// motion eases out.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _optionsCam.position, Time.deltaTime * _cameraSpeed);
		}
		else if(_newGame) {
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _newGameCam.position, Time.deltaTime * _cameraSpeed);
		}
		else if(_instructions) {
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _instructionsCam.position, Time.deltaTime * _cameraSpeed);
		}
		else if(_loadGame) {
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _loadGameCam.position, Time.deltaTime * _cameraSpeed);
		}
		else if(_highscores) {
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _highscoresCam.position, Time.deltaTime * _cameraSpeed);
		}
		else if(_main) {
			// The main view re-shows the input blocker and resets name entry for the next New
			// Game.
			_InputBlocker.SetActive(true);
			InputBoxesScript._ready = false;
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _mainCam.position, Time.deltaTime * _cameraSpeed);
			OptionsScript._options = false;
		}
	}
}
