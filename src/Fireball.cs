/*
 * Slides a fireball leftward on each physics step while it is moving and the Player-tagged dragon
 * is alive, and repositions it on trigger contacts. A FrontLooper contact picks a random height
 * between fireballMin and fireballMax, starts the motion and plays showSound unless muted. A
 * BackLooper contact parks it further right and stops it.
 */
using UnityEngine;

public class Fireball: MonoBehaviour {

    DragonMovement dragon;

    public AudioClip showSound;

    public AudioClip hitSound;

    private int numFireballs = 1;
    private float fireballMax = 1.8f;
    private float fireballMin = .25f;
    public bool isMoving;
    private float startX = 50f;
    private float speed = .01f;
    

	void Start () {
        dragon = GameObject.FindGameObjectWithTag("Player").GetComponent<DragonMovement>();
	}
	
	void Update () {
    }

    void FixedUpdate()
    {
        if (isMoving && !dragon.dead)
        {
            Vector3 temp = transform.position;
            // The fireball moves a fixed 0.01 units per physics step, not scaled by time.
            temp.x -= speed;
            transform.position = temp;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (dragon.dead)
        {
            return;
        }
        print("Fireball Triggered: " + collider.name);
        if (collider.tag == "Player")
        {

        }
        //Moves to front of player.
        if (collider.tag == "FrontLooper")
        {
            Vector3 temp = transform.position;
            temp.y = Random.Range(fireballMin, fireballMax);
            transform.position = temp;
            isMoving = true;

            if(!Buttons.isMuted)
                this.GetComponent<AudioSource>().PlayOneShot(showSound);
        }
        if (collider.tag == "BackLooper")
        {
            // Each reset parks it 15 units beyond the last spot, so 50 becomes 65, then 80.
            startX += 15f;
            Vector3 temp = transform.position;
            temp.x = startX;
            transform.position = temp;
            isMoving = false;
        }
    }
}
