using UnityEngine;

public class PlayerController : MonoBehaviour {

    public GameObject bullet;

    // -1 while the player is alive; the time of death after.
    public float playerDeathTime = -1;

	// Use this for initialization
	void Start () {
        FindObjectOfType<ZombieAudio>().Play("Step");
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Instantiate(bullet, transform.position, Quaternion.identity);
        }
	}

    public void RestartGame()
    {
        playerDeathTime = Time.time;
        FindObjectOfType<GameOverUI>().GameOver();
    }
}
