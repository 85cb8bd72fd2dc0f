/*
 * Escape toggles a pause that shows the menu object and sets the time scale to zero; Quit loads
 * scene 0 and resets the pause flag, time scale and both static scores.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause_menu : MonoBehaviour
{
    public static bool IsPaused = false;
    public GameObject pausemenuUI;

    void Update(){
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (IsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        pausemenuUI.SetActive(false);
        Time.timeScale = 1f;
        IsPaused = false;
    }

    public void Pause()
    {
        pausemenuUI.SetActive(true);
        Time.timeScale = 0f;
        IsPaused = true;
    }

    public void Quit() {
        Debug.Log("Quitting the game");
        SceneManager.LoadScene(0);
        // Time scale is global and outlasts scene loads, so restore it.
        Time.timeScale = 1f;
        IsPaused = false;
        Left_score.Right_value = 0;
        Left_score.Left_value = 0;

    }
}
