/*
 * Drives a zombie that walks right at speed, jumps once when jump is set, and, for living type 0
 * zombies, speeds up each time the ObstacleSpawnPoint spawner's nextlvl rises. A bullet hit plays
 * the death animation and sound and, for type 0, sends it backwards; the player's death halts it
 * entirely. Ground state is set in FixedUpdate.
 */
using System.Collections.Generic;
using UnityEngine;


[RequireComponent(typeof(Rigidbody2D))]
public class EnemyController : MonoBehaviour {

    private Rigidbody2D myRigidbody;
    private Animator myAnimator;

    public bool jump;
    public float speed = 10f;
    public float enemyJumpForce = 500f;

    protected bool grounded;

    public float minGroundNormalY = .65f;

    protected const float minMoveDistance = 0.001f;
    protected const float shellRadius = 0.01f;

    protected Rigidbody2D rb2d;
    protected ContactFilter2D contactFilter;

    protected RaycastHit2D[] hitBuffer = new RaycastHit2D[16];
    protected List<RaycastHit2D> hitBufferList = new List<RaycastHit2D>(16);

    private PlayerController playerScript;
    private PrefabsSpawner lvl;

    public int zombieType;
    private bool zombieDeath = false;
    private int currentLvl;

    // Use this for initialization
    void Start () {

        myRigidbody = GetComponent<Rigidbody2D>();

        // Casts only against solid colliders on layers this object's layer collides with,
        // following the Physics2D collision matrix.
        contactFilter.useTriggers = false;
        contactFilter.SetLayerMask(Physics2D.GetLayerCollisionMask(gameObject.layer));
        contactFilter.useLayerMask = true;

        myAnimator = GetComponent<Animator>();
        GameObject playerController = GameObject.Find("Player");
        GameObject levelController = GameObject.Find("ObstacleSpawnPoint");
        if (playerController != null)
        {
            playerScript = playerController.GetComponent<PlayerController>();
        }

        if (levelController != null)
        {
            lvl = levelController.GetComponent<PrefabsSpawner>();
        }
    }
	
	// Update is called once per frame
	void Update () {
        transform.position += Vector3.right * speed * Time.deltaTime;
        if (jump && grounded)
        {
            myRigidbody.AddForce(transform.up * enemyJumpForce);
            jump = false;
        }
        // Compares against the last level seen, so each rise in nextlvl adds 5 once; e.g. speed 10
        // becomes 15 when nextlvl goes from 0 to 1. Dead zombies stop accelerating.
        if (lvl.nextlvl > currentLvl && !zombieDeath && zombieType == 0)
        {
            speed += 5;
            currentLvl = lvl.nextlvl;
        }
     }

    void FixedUpdate()
    {
        // grounded is forced true every physics step, so a set jump fires on the next Update.
        grounded = true;
        // A playerDeathTime of -1 means the player is alive; any other value halts this zombie
        // every step.
        if (playerScript != null && playerScript.playerDeathTime != -1)
        {
            speed = 0;
        }
    }


    void Movement(Vector2 move, bool yMovement)
    {
        var distance = move.magnitude;
        if (distance > minMoveDistance)
        {

            int count = rb2d.Cast(move, contactFilter, hitBuffer, distance + shellRadius);
            hitBufferList.Clear();
            for (int i = 0; i < count; i++)
            {
                hitBufferList.Add(hitBuffer[i]);
            }

            for (int i = 0; i < hitBufferList.Count; i++)
            {
                Vector2 currentNormal = hitBufferList[i].normal;
                if (currentNormal.y > minGroundNormalY)
                {
                    grounded = true;

                }
            }
           
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Obstacle")
        {
        }

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bullet")
        {
            zombieDeath = true;
            Destroy(collision.gameObject);
            myAnimator.SetBool("ZombieDeath", true);
            if(zombieType == 0)
            {
                // A negative speed sends the dying zombie left at 12.5 units per second in Update.
                speed = -12.5f;
            }
            FindObjectOfType<ZombieAudio>().Play("zs10");
        }
    }



}
