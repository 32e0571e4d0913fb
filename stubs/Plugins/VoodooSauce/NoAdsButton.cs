// Stand-in for the Voodoo Sauce SDK (Voodoo): the No-Ads purchase button, which here buys nothing.
using UnityEngine;
using UnityEngine.UI;

namespace Voodoo.Sauce.Components
{
    /// <summary>The "remove ads" button. Start hooks up the object's Button (once); a press only logs, nothing is bought.</summary>
    public class NoAdsButton : MonoBehaviour
    {
        bool hooked;

        public void Start()
        {
            if (hooked) return;
            Button button = GetComponent<Button>();
            if (button == null) return;
            button.onClick.AddListener(OnClick);
            hooked = true;
        }

        void OnClick()
        {
            Debug.Log("VoodooSauce.NoAdsButton pressed (stand-in: nothing bought)");
        }
    }
}
