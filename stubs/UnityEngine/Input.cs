// A plain stand-in for the engine's input: Host holds one key at a time.
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadEnter,
		UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		/// <summary>The key that Host holds, and whether this is the first frame it is held.</summary>
		public static KeyCode HostKey;
		public static bool HostKeyDown;

		public static bool GetKey(KeyCode key) { return key != KeyCode.None && key == HostKey; }

		public static bool GetKeyDown(KeyCode key) { return HostKeyDown && GetKey(key); }

		/// <summary>A lower-case key name such as "f".</summary>
		public static bool GetKeyDown(string name)
		{
			return Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
		}

		public static bool anyKeyDown { get { return HostKeyDown && HostKey != KeyCode.None; } }
	}

	/// <summary>The passes of OnGUI that Host makes in a frame.</summary>
	public enum EventType { Layout, KeyDown, Repaint }

	public class Event
	{
		public EventType type;
		public KeyCode keyCode;

		/// <summary>The pass of OnGUI that runs now; only a KeyDown pass carries a key. Host sets it.</summary>
		public static Event current = new Event();
	}
}
