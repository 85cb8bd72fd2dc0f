using UnityEngine;

public class rightpaddle : MonoBehaviour
{
    private float speed = 8;
    //Should be same height as wall gameobject
    private float top = 5f;
    private float bottom = -5f;

    // Update is called once per frame
    void Update() {
        // The Up arrow wins when both arrows are held.
        if (Input.GetKey(KeyCode.UpArrow)) {
            //Controls for moving right paddle up
            //Ensure it doesnt move past the top
            if (transform.localPosition.y>top) {
                transform.localPosition = 
                new Vector3(transform.localPosition.x, top, transform.localPosition.z);
            } else {
                transform.localPosition += Vector3.up * speed * Time.deltaTime;
            }
        } else if (Input.GetKey(KeyCode.DownArrow)) {
            //controls for moving right paddle down
            if (transform.localPosition.y<bottom) {
                transform.localPosition = 
                new Vector3(transform.localPosition.x, bottom, transform.localPosition.z);
            }else {
                transform.localPosition += Vector3.down * speed * Time.deltaTime;
            }
        }
    }
}
