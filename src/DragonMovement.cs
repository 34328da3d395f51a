using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Net.Sockets;

public class DragonMovement : MonoBehaviour
{
	private float flapSpeed = 100;
	private float forwardSpeed = 1f;
	private float scoreModifier;

	bool didFlap = false;

	Animator animator;

	public bool dead = false;

	float deathCooldown;

	//banner control
	GoogleMobileAdBanner banner;
	AndroidAdMobController Controller;

	//sound clips - assign them to it in the gameobject dragon
	public AudioClip jumpSound;
	public AudioClip collisionSound;
	public AudioClip fireballHitSound;

	Vector3 velocity = Vector3.zero;

	void Start ()
	{
		animator = GetComponentInChildren<Animator> ();
	}

	void Update ()
	{

		if (dead) {
			deathCooldown -= Time.deltaTime;
			if (deathCooldown <= 0) {
				if (Input.GetMouseButtonDown (0)) {
					Reload ();
				}
			}
		} else {
			// Taps on a UI button, such as pause, don't flap.
			if (Input.GetMouseButtonDown (0) && !EventSystem.current.IsPointerOverGameObject(0)) {
				//not already touching button 
				didFlap = true;
			}
		}
	}

	void FixedUpdate ()
	{
		if (dead) {
			return;
		}
		// At score 100 the push is 1 + 0.3 = 1.3 each physics step.
		GetComponent<Rigidbody2D> ().AddForce (Vector2.right * (forwardSpeed + Score.GetScore () * 0.003f)); //fixed to make it linear for entire time
		if (didFlap) {
			GetComponent<Rigidbody2D> ().AddForce (Vector2.up * flapSpeed);
			animator.SetTrigger ("DoFlap");
			didFlap = false;

			if (!Buttons.isMuted) {
				//play sound
				GetComponent<AudioSource> ().PlayOneShot (jumpSound);
			}
		}
	}

	void OnCollisionEnter2D (Collision2D collision)
	{		
		Debug.Log ("Dragon Triggered: " + collision.gameObject.name);
		// Once dead, later hits (the ground after a fall) neither replay the death nor reset the cooldown.
		if (dead) {
			return;
		}
		if (collision.gameObject.tag == "Diamond") {
				
		} else {
			if (collision.gameObject.name == "Fireball") {
				animator.SetTrigger ("Explode");
				GameObject fireball = GameObject.Find ("Fireball");
				fireball.GetComponent<Renderer> ().enabled = false;

				if (!Buttons.isMuted) {
					//play sound
					GetComponent<AudioSource> ().PlayOneShot (fireballHitSound);
				}
				// Pins the dragon where the fireball hit. Other deaths let it fall.
				gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
			} else {
				animator.SetTrigger ("Death");
				if (!Buttons.isMuted) {
					//play sound
					GetComponent<AudioSource> ().PlayOneShot (collisionSound);
				}
			}
			dead = true;
			// Three seconds must pass before a tap reloads, so the same tap can't restart at once.
			deathCooldown = 3;
		}
	}

	void Reload ()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

}
