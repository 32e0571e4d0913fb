/*
 * Restores a scrollbar's value from PlayerPrefs under saveID each time the object is enabled,
 * falling back to defaultValue, and stores it again on disable. The restore waits one frame
 * through the coroutine before writing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui
{
    public class SaveScrollBarLocation : MonoBehaviour
    {
        public Scrollbar scrollBar;
        public float defaultValue = 0.0f;
        public string help = "auto saves & loads scrollbar value";
        public string saveID = "uniqueID";

        void OnEnable()
        {
            StartCoroutine(SkipFrameThenExecute());
        }
        IEnumerator SkipFrameThenExecute()
        {
            yield return null;

            scrollBar.value = PlayerPrefs.GetFloat(saveID, defaultValue);
        }
        void OnDisable()
        {
            PlayerPrefs.SetFloat(saveID, scrollBar.value);
        }
    }
}
