/*
 * Adds one point to the shared score when a Player-tagged collider enters this trigger, unless the
 * Player-tagged dragon is dead.
 */
using UnityEngine;

public class ScorePoint : MonoBehaviour
{

    DragonMovement dragon;

    // Use this for initialization
    void Start()
    {
        dragon = GameObject.FindGameObjectWithTag("Player").GetComponent<DragonMovement>();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (dragon.dead)
        {
            return;
        }
        if (collider.tag == "Player")
        {
            Score.AddPoint();
        }
    }
}
