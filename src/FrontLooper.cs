/*
 * Finds the Fireball-tagged object on start and logs the name of every collider that enters its
 * trigger. The Fireball-tag branch does nothing.
 */
using UnityEngine;

public class FrontLooper : MonoBehaviour {

    private int timesMoved;
    private GameObject fireball;

    private int numBGPanels = 3;
    private int numObstacles = 6;
    private int NumDiamond = 6;


    //Fireballs
    private float diamondMax = 1.8f;
    private float diamondMin = .25f;

    //Walls
    private float obstacleMax = 1f;
    private float obstacleMin = .12f;
    

    void Start() {
        // This holds the first Fireball-tagged object found, or null if there is none.
        fireball = GameObject.FindGameObjectWithTag("Fireball");
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        print("Triggered: " + collider.name);
        if (collider.gameObject.tag == "Fireball")
        {
        }

    }
}
