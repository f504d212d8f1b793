using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LO_LoadingScreen : MonoBehaviour
{
    /// <summary>
    /// Name of the loading-screen prefab under Resources; static, so a chosen style applies to
    /// every later load.
    /// </summary>
    public static string prefabName = "Standard";

    [Header("RESOURCES")]
    public Slider progressBar;

    private AsyncOperation loadingProcess;

    /// <summary>
    /// Puts up the loading screen of the current style, kept over the load, and starts loading
    /// the scene.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        GameObject loadingScreen = Instantiate(Resources.Load<GameObject>(prefabName));
        DontDestroyOnLoad(loadingScreen);
        loadingScreen.GetComponent<LO_LoadingScreen>().loadingProcess = SceneManager.LoadSceneAsync(sceneName);
    }

    void Update()
    {
        progressBar.value = loadingProcess.progress;

        // A screen with a press-any-key part stays until that part removes it.
        if (loadingProcess.isDone && GetComponentInChildren<LO_PressAnyKey>() == null)
        {
            Destroy(gameObject);
        }
    }
}
