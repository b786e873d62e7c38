/*
 * Loads the scene at build index 1, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class comander : MonoBehaviour
{
    public void LoadScenes(string MENUCLIENT){
        SceneManager.LoadScene(1);
    }
}
