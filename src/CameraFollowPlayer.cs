/*
 * Keeps the camera's horizontal offset from the Player-tagged object fixed, as captured once in
 * Start, while its y and z stay put.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour {
	private Transform player;
	private float offsetX;


	void Start ()
	{
		GameObject playerObject = GameObject.FindGameObjectWithTag ("Player");
		if (playerObject == null) {
			Debug.LogError ("Couldn't find player!");
		} else {
			player = playerObject.transform;
			// A camera at x 2 and a player at x 0 give an offset of 2.
			offsetX = transform.position.x - player.position.x;
		}

	}

	// Update is called once per frame
	void Update ()
	{
		if (player != null) {
			Vector3 tempPos = transform.position;
			tempPos.x = player.position.x + offsetX;
			transform.position = tempPos;

		}

	}
}
