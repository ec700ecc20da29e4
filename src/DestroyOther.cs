/*
 * Destroys objects entering its trigger and restarts the game when the Player enters.
 */
using UnityEngine;

public class DestroyOther : MonoBehaviour {

    private PlayerController playerScript;

    public int destroyerForPlayer;
    // Use this for initialization
    void Start () {

        GameObject playerController = GameObject.Find("Player");
        if(playerController != null)
        {
            playerScript = playerController.GetComponent<PlayerController>();
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // With destroyerForPlayer 0 every entering object is destroyed; any other value destroys
        // only the Player. In both cases the Player calls RestartGame and stops the Step sound.
        if (destroyerForPlayer == 0)
        {
            Destroy(collision.gameObject);

            if (collision.gameObject.tag == "Player")
            {
                playerScript.RestartGame();
                FindObjectOfType<ZombieAudio>().Stop("Step");
            }

        }
       else if(collision.gameObject.tag == "Player")
        {
            playerScript.RestartGame();
            FindObjectOfType<ZombieAudio>().Stop("Step");
            Destroy(collision.gameObject);
        }
    }
}
