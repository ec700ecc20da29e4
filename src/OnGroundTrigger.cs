/*
 * Sets touchGroundTrigger on the ObstacleSpawnPoint spawner when this object enters a
 * GroundTrigger, and logs the flag's value.
 */
using UnityEngine;

public class OnGroundTrigger : MonoBehaviour {

    private PrefabsSpawner obs;
    // Use this for initialization
    void Start () {
        GameObject levelController = GameObject.Find("ObstacleSpawnPoint");
        
        if (levelController != null)
        {
            obs = levelController.GetComponent<PrefabsSpawner>();
        }

    }
	
	void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "GroundTrigger")
        {
            // This script only ever sets the flag to true.
            obs.touchGroundTrigger = true;
            Debug.Log(obs.touchGroundTrigger);
        }
    }
}
