/*
 * Loads a scene, asynchronously or directly, choosing the target by flag priority: the next build
 * index first, then the current index to restart, otherwise sceneNameToLoad. Both paths can first
 * show the loading panel for loadingMinTime. For example, from build index 2 with
 * autoPlayNextIndex on, index 3 loads even if autoPlayResetartScene is also set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.com.cyborgAssets.gui.threeWindows
{
    public class ThreeWindowsPlayButton : MonoBehaviour
    {
        public bool autoPlayResetartScene = false;
        public bool autoPlayNextIndex = true;
        public bool autoShowLoadingMinTime = true;
        public float loadingMinTime = 3.0f;
        public string sceneNameToLoad = string.Empty;
        public void LoadTargetSceneAsync()
        {
            if (autoShowLoadingMinTime)
            {
                gui.oneMethod.windows.OMGuiLoadingMinTime.instance.ShowGUI(loadingMinTime);
            }

            if (autoPlayNextIndex)
            {
                sceneManagement.SceneManagerCyborg.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
                return;
            }

            if (autoPlayResetartScene)
            {
                sceneManagement.SceneManagerCyborg.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
                return;
            }
            // Reached only when both flags are off; the default empty name is passed through as
            // is.
            sceneManagement.SceneManagerCyborg.LoadSceneAsync(sceneNameToLoad);
        }
        public void LoadTargetScene()
        {
            if (autoShowLoadingMinTime)
            {
                gui.oneMethod.windows.OMGuiLoadingMinTime.instance.ShowGUI(loadingMinTime);
            }

            if (autoPlayNextIndex)
            {
                sceneManagement.SceneManagerCyborg.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                return;
            }

            if (autoPlayResetartScene)
            {
                sceneManagement.SceneManagerCyborg.LoadScene(SceneManager.GetActiveScene().buildIndex);
                return;
            }
            sceneManagement.SceneManagerCyborg.LoadScene(sceneNameToLoad);
        }
    }
}
