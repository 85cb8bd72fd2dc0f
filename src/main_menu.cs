/*
 * Menu button handlers that load the scene at build index 1 or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Main_menu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene(1);
    }

    public void Quit() {
        Debug.Log("Quitting the game");
        Application.Quit();
    }

}
