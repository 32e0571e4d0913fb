/*
 * Shows a message on the player console when a 2D trigger collider is entered, optionally only
 * once. In Awake the object deactivates itself when a target platform is set and differs from the
 * running one, unless forceEditorTest is on inside the editor.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.gui
{
    //works with Player Simple Console
    public class OnTrigger2DShowMessage : MonoBehaviour
    {
        [Header("Works with Player Simple Console .cs ")]
        public string message;
        public int durationSeconds;
        public bool disableAfterFirstTrigger;
        public bool hasTargetPlatform;
        public RuntimePlatform targetPlatform;

        public bool forceEditorTest;
        public bool onlyThisScene = true;
        void Awake()
        {
            if (forceEditorTest && Application.isEditor) { return; }

            if (hasTargetPlatform && targetPlatform != Application.platform)
            {
                gameObject.SetActive(false);
            }

        }

        void OnTriggerEnter2D(Collider2D other)
        {
            PlayerSimpleConsole.ShowMessage(message, durationSeconds, onlyThisScene);
            if (disableAfterFirstTrigger) { gameObject.SetActive(false); }
        }
    }
}
