/*
 * Changes scene in two steps: LoadScene stores the target and opens the loading scene, whose Start
 * then loads that target.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    private static string nextScene;

    public static void LoadScene(string scene, string loadingScene)
    {
        nextScene = scene;
        Application.LoadLevel(loadingScene);
    }

    void Start()
    {
        Application.LoadLevel(nextScene);
    }
}
