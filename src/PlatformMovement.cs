/*
 * Moves the object back and forth between its start and transformB's local position at speed.
 * Spike platforms, where spike is nonzero, pause about one second at each end before turning back.
 */
using UnityEngine;

public class PlatformMovement : MonoBehaviour {
    private Vector3 posA;
    private Vector3 posB;
    private Vector3 nextPos;

    [SerializeField]
    private float speed;

    [SerializeField]
    private Transform transformB;

    public int spike;
    float timeLeft = 1;
    void Start () {
        posB = transformB.localPosition;
        posA = transform.localPosition;
        nextPos = posB;
        
	}
	
	// Update is called once per frame
	void Update () {
        Move();
	}

    private void Move()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, nextPos, speed * Time.deltaTime);
        // Coming within 0.1 units counts as arrival, so the target switches before the exact point
        // is reached.
        if (Vector3.Distance(transform.localPosition, nextPos) <= 0.1)
        {
            if (spike == 0)
            {
                ChangeDestination();
            }
            else
            {
                timeLeft -= Time.deltaTime;
                if (timeLeft < 0)
                {
                    ChangeDestination();
                    // Resetting to 1 gives the next stop the same one-second wait.
                    timeLeft = 1;

                }
            }
            
        }
    }

    private void ChangeDestination()
    {
        nextPos = nextPos != posA ? posA : posB;
    }
}
