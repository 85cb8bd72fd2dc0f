using UnityEngine;

public class ball : MonoBehaviour {
    public static float speed = 10;
    private float top=5.5f;
    private float bottom=-5.5f;

    private float radius;


    private Vector2 direction;
    private Vector3 originalpos;
    // Start is called before the first frame update
    void Start()
    {
        // Diagonal of length 1, about (0.707, 0.707), so speed is in units per second along the
        // path.
        direction = Vector2.one.normalized;
        originalpos = transform.position;

        // Ball is a square, get size of its side
        radius = transform.localScale.x / 2;
    }

    // Update is called once per frame
    void Update() {
        transform.localPosition += (Vector3)direction * speed * Time.deltaTime;
        
        // Flips only while still heading down, so a ball sitting past the line for several frames
        // is not flipped back and forth.
        if (transform.position.y < bottom - radius && direction.y < 0) {
            //Hit bottom wall AND moving down
            direction.y = -direction.y;
        }

        if (transform.position.y > top + radius && direction.y > 0) {
            //Hit top wall AND moving up
            direction.y = -direction.y;

        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            //Hit paddle
            direction.x = -direction.x;
        } else if (other.tag == "left goal") {
            //Goal area, right player wins, reset ball
            Debug.Log("right wins");
            Left_score.Right_value ++;
            // Only the position resets; the direction carries over unless the check below flips
            // it.
            transform.position = originalpos;

            // Range(1,100) gives 1 to 99; 49 of those are even, so the serve is reversed slightly
            // less than half the time.
            if (Random.Range(1,100) % 2 == 0) {
                direction.x = -direction.x;
                direction.y = -direction.y;
            }

        } else if (other.tag == "right goal") {
            //Goal area, left player wins, reset ball
            Debug.Log("left wins");
            Left_score.Left_value++;
            transform.position = originalpos;

            if (Random.Range(1,100) % 2 == 0) {
                direction.x = -direction.x;
                direction.y = -direction.y;
            }
        }
    }
}
