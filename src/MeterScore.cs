/*
 * Scores distance each frame as the absolute x gap between coba and player scaled by multiplier,
 * shows the best score of this run, and stores a high score in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeterScore : MonoBehaviour {

    public Text scoreText;
    public Text endscoreText;
    public Text hiScoreText;
    public Transform player;
    public Transform coba;

    private float curPos;

    
    public float hiScoreCount;
    private float distance;
    private float score;
    public bool scoreInc = true;

    public float multiplier = .1f;
    // Use this for initialization
    void Start () {

        hiScoreCount = PlayerPrefs.GetFloat("HighScore");
        
	}
	
	// Update is called once per frame
	void Update () {

        if (player != null)
        {
            // When the player is gone, curPos keeps its last value, so the distance stays frozen.
            curPos = coba.position.x - player.position.x;
        }
        else
        {
            scoreInc = false;
            distance = 0;
        }

        // E.g. a gap of -50 with multiplier .1 gives a distance of 5.
        distance = Mathf.Abs(curPos * multiplier);


        if (score < distance)
        {
            score = distance;
        }
       
        if (distance > hiScoreCount)
        {
            hiScoreCount = distance;
            // Saved on every frame that the distance exceeds the stored value.
            PlayerPrefs.SetFloat("HighScore", hiScoreCount);
        }

        scoreText.text = "Score: " + score.ToString("F1");
        endscoreText.text = "Score: " + score.ToString("F1");
        hiScoreText.text = "High Score: " + hiScoreCount.ToString("F1");
    }

   
}
