/*
 * Recycles the child background layers endlessly: when the main camera comes within viewZone of
 * the rightmost layer, the leftmost layer jumps one backgroundSize past it. It also sets touchBG2
 * on the spawner under BackgroundSpawnPoint when it enters a GroundTrigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class BG2Trigger : MonoBehaviour {

    private PrefabsSpawner obs;

    public float backgroundSize;
    private float viewZone = 10f;
    private Transform cameraTransform;
    private Transform[] layers;
    private int leftIndex;
    private int rightIndex;
	// Use this for initialization
	void Start () {

        GameObject levelController = GameObject.Find("BackgroundSpawnPoint");
         if(levelController != null)
        {
         obs = levelController.GetComponent<PrefabsSpawner>();
        }

        //Initialize
        cameraTransform = Camera.main.transform;
        layers = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            layers[i] = transform.GetChild(i);
        }
        leftIndex = 0;
        rightIndex = layers.Length - 1;
    }

        void Update()
        {
            if (cameraTransform.position.x > layers[rightIndex].transform.position.x - viewZone)
            {

                ScrollRight();
            }
        }
    private void ScrollRight()
    {
        // Keeps the right layer's y; e.g. the right layer at x=20 with backgroundSize 20 puts the
        // left layer at x=40.
        layers[leftIndex].position = Vector3.right * (layers[rightIndex].position.x + backgroundSize) + new Vector3(0, layers[rightIndex].position.y, 0);
        // The moved layer becomes the new right end, and the left index advances, wrapping back to
        // 0 past the last child.
        rightIndex = leftIndex;
        leftIndex++;

        if(leftIndex == layers.Length)
        {
            leftIndex = 0;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "GroundTrigger")
        {
            obs.touchBG2 = true;
        }
    }
}
