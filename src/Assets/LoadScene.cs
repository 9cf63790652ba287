/*
 * Loads the scene whose build index is set in sceneNumber when Load is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public int sceneNumber;

    public void Load()
    {
        SceneManager.LoadScene(sceneNumber);
    }
}
