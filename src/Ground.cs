using UnityEngine;

public class Ground : MonoBehaviour {

    Rigidbody2D player;

	// Use this for initialization
	void Start () {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // If no object is tagged "Player", player stays unset.
        if (player == null)
            return;
        this.player = player.GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
