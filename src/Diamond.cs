/*
 * Collectible that adds a point and plays a sound unless muted when the player touches it, then
 * jumps 12 units right to a new random height between 0.25 and 1.8, the same move the scenery
 * looper makes.
 */
using System;
using UnityEngine;

public class Diamond : MonoBehaviour
{
	DragonMovement dragon;
	public AudioClip collectSound;

	private int NumDiamond = 6;

	private float diamondMax = 1.8f;
	private float diamondMin = 0.25f;

	void Start ()
	{
		dragon = GameObject.FindGameObjectWithTag ("Player").GetComponent<DragonMovement> ();

		Vector3 diamondPos = transform.position;
		diamondPos.y = UnityEngine.Random.Range (diamondMin, diamondMax);
		transform.position = diamondPos;
	}

	void OnTriggerEnter2D (Collider2D collider)
	{
		// Once the player is dead, touches no longer score.
		if (dragon.dead) {
			return; //dont want to enter code
		}

		if (collider.tag == "Player") {
			if (!Buttons.isMuted) {
				//play sound
				GetComponent<AudioSource> ().PlayOneShot (collectSound);
			}
			Score.AddPoint ();
			Vector3 tempPos = transform.position;
			tempPos.x += 2 * NumDiamond;
			tempPos.y = UnityEngine.Random.Range (diamondMin, diamondMax);
			transform.position = tempPos;
		}
	}
}
