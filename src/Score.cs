/*
 * Keeps a static score and high score and shows both in this object's Text every frame. It loads
 * the high score from PlayerPrefs on start and saves it on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

    private static int score = 0;
    private Text text;
    private static int highScore;

    public static void AddPoint()
    {
        score += 1;
        if (score > highScore)
        {
            highScore = score;
        }
    }

    // Use this for initialization
    void Start() {
        text = GetComponent<Text>();
        // The static score survives scene loads, so it is zeroed here.
        score = 0;

        highScore = PlayerPrefs.GetInt("highScore", 0);
    }

    void OnDestroy()
    {
        PlayerPrefs.SetInt("highScore", highScore);
    }

    // Update is called once per frame
    void Update () {
        text.text = "Score: " + score.ToString() +
            "\nHigh Score: " + highScore.ToString();
	}

    public static int GetScore()
    {
        return score;
    }
}
