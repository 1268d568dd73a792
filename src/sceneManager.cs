using UnityEngine;
using UnityEngine.SceneManagement; //Needed for scene Management

/// <summary>
/// Gives UI buttons a way to load a scene by name.
/// </summary>
public class sceneManager : MonoBehaviour
{
  // Allow a function to be attached to a button that can load into a new scene
  public void LoadScene(string sceneName)
  {
    SceneManager.LoadScene(sceneName);
  }
}
