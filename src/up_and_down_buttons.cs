using UnityEngine;
using UnityEngine.UI;

public class up_and_down_buttons : MonoBehaviour
{
    private float speed = 8;
    //Should be same height as wall gameobject
    private float top = 5f;
    private float bottom = -5f;
    private Rigidbody2D rb;

    private bool moveUp;
    private bool moveDown ;
    private float verticalMove;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Rigidbody2D on the same object, or FixedUpdate throws.
        rb = GetComponent<Rigidbody2D>();
        moveUp = false;
        moveDown = false;
    }

    /// <summary>
    /// These four handlers are meant for the UI button press and release events; a flag stays set
    /// until its release arrives.
    /// </summary>
    public void PointerDownUp() {
        moveUp = true;
        Debug.Log("left paddle goes up");
    }

    public void PointerUpUp() {
        moveUp = false;
        Debug.Log("left paddle doesnt go up");
    }

    public void PointerDownDown() {
        moveDown = true;
        Debug.Log("left paddle goes down");
    }

    public void PointerUpDown() {
        moveDown = false;
        Debug.Log("left paddle doesnt go down");
    }

    // Update is called once per frame
    void Update()
    {
        MovementPlayer();
    }

    void MovementPlayer(){
        // Up wins when both buttons are held.
        if (moveUp == true) {
            //Control for up movement button pressed
            //Ensure it doesnt move past the top
            if (transform.localPosition.y>top) {
                transform.localPosition = 
                new Vector3(transform.localPosition.x, top, transform.localPosition.z);
            } else {
                 transform.localPosition += Vector3.up * speed * Time.deltaTime;
            }
        } else if (moveDown == true) {
            //Control for down movement button pressed
            //Ensure it doesnt move past the bottom
            if (transform.localPosition.y<bottom) {
                transform.localPosition = 
                new Vector3(transform.localPosition.x, bottom, transform.localPosition.z);
            }else {
                 transform.localPosition += Vector3.down * speed * Time.deltaTime;
            }
        } else {
            // verticalMove is only ever set to 0 here.
            verticalMove = 0;
        }
    }

    void FixedUpdate() {
        //Fixed update called at a constant amount of times a second
        rb.velocity = new Vector2(rb.velocity.x, verticalMove);
    }
}
