using UnityEngine;
using UnityEngine.UI;
public class speed_text : MonoBehaviour
{
    private Text speed;

    // Start is called before the first frame update
    void Start() {
        speed = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame, so changes from speed_button show up at once.
        speed.text = ball.speed.ToString();
    }
}
