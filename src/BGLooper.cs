/*
 * Recycles scenery: objects that enter this trigger are shifted right past the rest of their set,
 * so a few objects repeat endlessly. Start gives every Obstacle-tagged object a random height
 * once; OnTriggerEnter2D moves backgrounds and ground by three panel widths, and obstacles and
 * diamonds by 12 units with a new random height.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class BGLooper : MonoBehaviour
{
	private int timesMoved;
	private int numBGPanels = 3;
	private int numObstacles = 6;

	private int NumDiamond = 6;

	private float diamondMax = 1.8f;
	private float diamondMin = 0.25f;

	private float obstacleMax = 1.0f;
	private float obstacleMin = 0.12f;

	// Use this for initialization
	void Start ()
	{
		GameObject[] obstacles = GameObject.FindGameObjectsWithTag ("Obstacle");
		foreach (var obstacle in obstacles) {
			var pos = obstacle.transform.position;
			pos.y = UnityEngine.Random.Range (obstacleMin, obstacleMax);
			obstacle.transform.position = pos;
		}
	}


	void OnTriggerEnter2D (Collider2D collider)
	{
		if (collider.gameObject.tag == "Background" || collider.gameObject.tag == "Ground") {
			float widthOfBGObject = collider.gameObject.GetComponent<Renderer> ().bounds.size.x;
			Vector3 pos = collider.transform.position;
			// A 5-unit-wide panel at x 0 moves to x 15.
			pos.x += widthOfBGObject * numBGPanels;
			collider.transform.position = pos;
		} else if (collider.gameObject.tag == "Obstacle") {
			Vector3 pos = collider.transform.position;
			// 2 × 6 gives a 12-unit jump.
			pos.x += 2 * numObstacles;
			pos.y = UnityEngine.Random.Range (obstacleMin, obstacleMax);
			collider.transform.position = pos;
		} else if (collider.gameObject.tag == "Diamond") {
			Vector3 pos = collider.transform.position;
			pos.x += 2 * NumDiamond;
			pos.y = UnityEngine.Random.Range (diamondMin, diamondMax);
			collider.transform.position = pos;
		}
	}
}
