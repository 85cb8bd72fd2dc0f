using UnityEngine;
using UnityEngine.UI;

public class Left_score : MonoBehaviour
{
    /// <summary>
    /// Static so the ball and pause menu can change the scores without a reference; only
    /// Pause_menu.Quit resets them.
    /// </summary>
    public static int Left_value=0;
    public static int Right_value=0;

    private Text score;
    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame, so score changes show up at once.
        score.text = Left_value.ToString() + ":" + Right_value.ToString();
    }
}
