/*
 * Moves a bullet at a fixed speed toward where the mouse pointed when it spawned, and destroys it
 * once it leaves every camera view or enters any trigger not tagged Player.
 */
using UnityEngine;


[RequireComponent(typeof(Rigidbody2D))]

public class Bullet : MonoBehaviour {

    private Rigidbody2D myRigidbody;
    [SerializeField]
    private float speed;
    private Vector3 direction;
    // Use this for initialization
    void Start () {

        myRigidbody = GetComponent<Rigidbody2D>();
      
            direction = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            direction.z = 0.0f;
            // The direction is computed once in Start, so the bullet keeps flying straight even if
            // the mouse moves later.
            direction = (direction - transform.position).normalized;
            
      
        }
	
	// Update is called once per frame
	void FixedUpdate () {
        myRigidbody.velocity = new Vector2(direction.x * speed, direction.y * speed);
    }
    void Update()
    {
        Debug.DrawLine(direction, direction * 100, Color.cyan);
    }
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag != "Player")
        {
            Destroy(gameObject);
        }
    }
}
