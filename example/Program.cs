// The start: plays the engine's part. It lays the level out and runs its frames, one step a line
// from standard input, with a status line after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Sets the loader before the first Load, then runs one frame so every behaviour gets Start
	/// before the first status line. The loop ends when the game quits or input ends. A blank line
	/// makes no step but still prints a status line.
	/// </summary>
	static void Main ()
	{
		Engine.levelLoader = Level.Layout;
		Engine.Load ();
		Engine.Frame ();
		Console.WriteLine (Status ());
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
				Step (words[0], string.Join (" ", words.Skip (1)), words);
			Console.WriteLine (Status ());
		}
	}

	/// <summary>
	/// The switch key is step and rest joined by a space, so a bare word gets a trailing space:
	/// "tap" becomes "tap " and "tap ui" stays "tap ui". Input steps set the device state and run
	/// one frame, and Engine.Frame clears that state afterwards. Click steps run no frame and call
	/// the button's method directly.
	/// </summary>
	static void Step (string step, string rest, string[] words)
	{
		var buttons = Level.objects["Buttons"];
		switch (step + " " + rest) {
		case "tap ":
		case "tap ui":
			Input.tap = true;
			Input.tapOnUI = rest == "ui";
			Engine.Frame ();
			break;
		case "left ":
		case "right ":
			Input.horizontal = step == "left" ? -1 : 1;
			Engine.Frame ();
			break;
		case "space ":
			Input.space = true;
			Engine.Frame ();
			break;
		case "click pause":
			buttons.GetComponent<Buttons> ().TogglePause ();
			break;
		case "click sound":
			buttons.GetComponent<Buttons> ().ToggleSound ();
			break;
		// This guard lets Quit work only while the Quit object is shown; otherwise the next case
		// prints a message.
		case "click quit" when Level.objects["Quit"].activeSelf:
			buttons.GetComponent<Buttons> ().QuitGame ();
			break;
		case "click quit":
			Console.WriteLine ("The Quit button is not shown.");
			break;
		case "click show ad":
			buttons.GetComponent<GoogleAds> ().ShowBanner ();
			break;
		case "click hide ad":
			buttons.GetComponent<GoogleAds> ().HideBanner ();
			break;
		default:
			// "wait 1" runs Math.Round(1 / 0.02) = 50 frames. A non-number after "wait" falls
			// through to the unknown-step message.
			if (step == "wait" && float.TryParse (rest, out var seconds))
				for (int i = 0; i < Math.Round (seconds / Engine.fixedStep); i++)
					Engine.Frame ();
			else if (step == "hit") {
				// The named object reaches the Dragon as a collision, with no frame run.
				if (Find (rest) is GameObject other)
					Level.objects["Dragon"].SendMessage ("OnCollisionEnter2D", new Collision2D (other));
			} else if (step == "touch" && words.Length == 3) {
				if (Find (words[1]) is GameObject a && Find (words[2]) is GameObject b)
					Engine.Touch (a, b);
			} else
				Console.WriteLine ("Unknown step: " + step + " " + rest);
			break;
		}
	}

	/// <summary>
	/// For an unknown name it prints a message and returns null, so the callers' pattern tests fail
	/// and the step does nothing.
	/// </summary>
	static GameObject Find (string name)
	{
		if (!Level.objects.TryGetValue (name, out var o))
			Console.WriteLine ("No object named " + name);
		return o;
	}

	// What the screen would show.
	static string Status ()
	{
		// Newlines in the score text become ", " to keep one status line per step. Before any
		// banner exists, banner reads as false.
		var o = Level.objects;
		var dragon = o["Dragon"];
		var fireball = o["Fireball"];
		return string.Format ("[{0}] time {1} | dragon x {2:0.00} y {3:0.00} dead {4} | camera x {5:0.00} | fireball x {6:0.00} y {7:0.00} moving {8} shown {9} | menu {10} quit {11} banner {12} muted {13}",
			o["Score"].GetComponent<Text> ().text?.Replace ("\n", ", "), Time.timeScale,
			dragon.transform.position.x, dragon.transform.position.y, dragon.GetComponent<DragonMovement> ().dead,
			o["Main Camera"].transform.position.x,
			fireball.transform.position.x, fireball.transform.position.y, fireball.GetComponent<Fireball> ().isMoving, fireball.GetComponent<Renderer> ().enabled,
			o["StartMenu"].activeSelf, o["Quit"].activeSelf, GoogleAds.banner?.shown ?? false, Buttons.isMuted);
	}
}
