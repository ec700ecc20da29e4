using UnityEngine;

/// <summary>
/// Spawns one of its prefabs at its own position when a trigger flag is set, and moves the game on
/// a level every levelTime seconds, starting a background cross-fade.
/// </summary>
public class PrefabsSpawner : MonoBehaviour {

    public GameObject[] prefabs;
    public float levelTime;

    public bool touchGroundTrigger;
    public bool touchBG2;

    public int nextlvl;
    public bool changeBG;
    public int bgCount;
    public float alpha;

    private float levelTimer;

	// Update is called once per frame
	void Update () {
        if (touchGroundTrigger || touchBG2)
        {
            Instantiate(prefabs[Random.Range(0, prefabs.Length)], transform.position, Quaternion.identity);
            touchGroundTrigger = false;
            touchBG2 = false;
        }

        levelTimer += Time.deltaTime;
        if (levelTimer >= levelTime)
        {
            levelTimer -= levelTime;
            // The first fade goes from img[0] to img[1]; each later one moves on by one image.
            if (nextlvl > 0)
            {
                bgCount++;
            }
            nextlvl++;
            alpha = 0;
            changeBG = true;
        }
	}
}
