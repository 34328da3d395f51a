// The one level, laid out as its scene would hold it, again on every load. Sounds are blank placeholder clips.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Level
{
	// Every object of the level by name, shown or not.
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();

	// Each object has a collider, so that any two can touch.
	static GameObject Make (string name, string tag, float x, float y = 0)
	{
		var o = new GameObject (name) { tag = tag };
		o.transform.position = new Vector3 (x, y, 0);
		o.AddComponent<BoxCollider2D> ();
		objects[name] = o;
		return o;
	}

	public static void Layout ()
	{
		objects.Clear ();
		var dragon = Make ("Dragon", "Player", 0, 1);
		dragon.AddComponent<Rigidbody2D> ();
		dragon.AddComponent<Animator> ();
		dragon.AddComponent<AudioSource> ();
		var movement = dragon.AddComponent<DragonMovement> ();
		movement.jumpSound = new AudioClip ("jump");
		movement.collisionSound = new AudioClip ("collision");
		movement.fireballHitSound = new AudioClip ("fireball hit");
		dragon.AddComponent<PlayerControl> ();
		Make ("Main Camera", "MainCamera", 2, 1).AddComponent<CameraFollowPlayer> ();
		Make ("Looper", "Untagged", -4).AddComponent<BGLooper> ();
		// Panels of width 2.56 side by side.
		for (int i = 0; i < 3; i++)
			foreach (var tag in new[] { "Background", "Ground" })
				Make (tag + (i + 1), tag, i * 2.56f, tag == "Ground" ? -1 : 0).AddComponent<Renderer> ().bounds.size = new Vector3 (2.56f, 1, 0);
		// Obstacles 2 apart, each gap a score gate, and a gem between each two.
		for (int i = 1; i <= 6; i++) {
			Make ("Obstacle" + i, "Obstacle", 2 + 2 * i).AddComponent<ScorePoint> ();
			var gem = Make ("Diamond" + i, "Diamond", 3 + 2 * i);
			gem.AddComponent<AudioSource> ();
			gem.AddComponent<Diamond> ().collectSound = new AudioClip ("collect");
		}
		var fireball = Make ("Fireball", "Fireball", 50, 1);
		fireball.AddComponent<Renderer> ();
		fireball.AddComponent<AudioSource> ();
		var fireballScript = fireball.AddComponent<Fireball> ();
		fireballScript.showSound = new AudioClip ("fireball show");
		fireballScript.hitSound = new AudioClip ("fireball hit");
		Make ("FrontLooper", "FrontLooper", 8).AddComponent<FrontLooper> ();
		Make ("BackLooper", "BackLooper", -4);
		var score = Make ("Score", "Untagged", 0);
		score.AddComponent<Text> ();
		score.AddComponent<Score> ();
		Make ("StartMenu", "Untagged", 0).AddComponent<StartMenu> ();
		var buttons = Make ("Buttons", "Untagged", 0);
		buttons.AddComponent<Buttons> ();
		buttons.AddComponent<GoogleAds> ();
		Make ("Quit", "Quit", 0);
		Make ("EventSystem", "Untagged", 0).AddComponent<EventSystem> ();
	}
}
