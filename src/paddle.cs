using UnityEngine;

public class paddle : MonoBehaviour
{
    private float speed = 8;
    //Should be same height as wall gameobject
    private float top = 5f;
    private float bottom = -5f;

    // Update is called once per frame
    public void Update() {
        // W wins when both W and S are held.
        if (Input.GetKey(KeyCode.W)) {
            //Controls for moving left paddle up by pressing w
            //Ensure it doesnt move past the top
            if (transform.localPosition.y>top) {
                transform.localPosition = 
                new Vector3(transform.localPosition.x, top, transform.localPosition.z);
            } else {
                transform.localPosition += Vector3.up * speed * Time.deltaTime;
            }
        } else if (Input.GetKey(KeyCode.S)) {
            //controls for moving left paddle down by pressing s
            if (transform.localPosition.y<bottom) {
                transform.localPosition = 
                new Vector3(transform.localPosition.x, bottom, transform.localPosition.z);
            }else {
                transform.localPosition += Vector3.down * speed * Time.deltaTime;
            }
        }
    }
}
