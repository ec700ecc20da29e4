/*
 * Scrolls the obstacle left at speed, frame-rate independent via Time.deltaTime, while the Player
 * is alive, so it stops in place once the player dies.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

    public float speed = 10;

    private PlayerController playerScript;
    private PrefabsSpawner obs;

    // Use this for initialization
    void Start () {

        GameObject playerController = GameObject.Find("Player");
        GameObject levelController = GameObject.Find("ObstacleSpawnPoint");
        if (playerController != null)
        {
            playerScript = playerController.GetComponent<PlayerController>();
        }

        if (levelController != null)
        {
            obs = levelController.GetComponent<PrefabsSpawner>();
        }

    }
	
	// Update is called once per frame
	void Update () {
        // If no Player object was found at Start, playerScript stays null and the obstacle never
        // moves.
        if (playerScript != null && playerScript.playerDeathTime == -1)
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
         }
        
	}
    void OnTriggerEnter2D(Collider2D collision)
    {

    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {

        }
    }
}
