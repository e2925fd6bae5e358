/*
 * Loads the scene with the given name, replacing the current scene.
 */
using UnityEngine;

public class MainMenuHandler : MonoBehaviour
{
    public void LoadScene(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }
}
