using UnityEngine;

public class speed_button : MonoBehaviour
{
    public void SetSpeed()
    {
        //Sets ball speed to the current value, then increments it for the next time the button is clicked
        ball.speed = speed;
        // Cycles 1 to 20: after 20 it becomes 21 and wraps to 1.
        speed++;
        if (speed>20) {
            speed=1;
        }

    }

    /// <summary>
    /// Reads ball.speed when the button is created.
    /// </summary>
    private float speed = ball.speed;
}
