/*
 * Opens and closes the shop items screen through a showGUIFor helper, with one caller-supplied
 * callback run on close. Opening copies the committed selection into the temporary selection, so
 * browsing starts from the equipped item. Closing fires the callback before hiding.
 */
using UnityEngine;
using UnityEngine.Events;
using Assets.com.cyborgAssets.gui.oneMethod.core;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.shop
{
    public class OMGUI_ShopItems : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake only when isSimpleSingleton is true; otherwise this instance never
        /// sets it.
        /// </summary>
        public static OMGUI_ShopItems instance;

        public ShowGUIFor showGUIFor;
        [Header("Refs")]
        public ShopGUIManager shopGUIManager;
        public Button closeButton;
        public UnityEvent closeGUIEvent;

        public bool isSimpleSingleton = true;

        void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }
        }

        [EditorButton]
        public void ShowGUI(UnityAction closeGUIAction)
        {
            showGUIFor.ShowGUI();
            shopGUIManager.shopItemsContainer.shopItems.SetTemporarySelectedItem(shopGUIManager.shopItemsContainer.shopItems.GetSelectedItem());
            // Clearing first stops callbacks from earlier openings firing on the next close; a
            // null action leaves no listener at all.
            closeGUIEvent.RemoveAllListeners();
            if(closeGUIAction!=null)
            {
                closeGUIEvent.AddListener(closeGUIAction);
            }
        }

        [EditorButton]
        public void HideGUI()
        {
            closeGUIEvent.Invoke();
            showGUIFor.HideGUI();
        }

    }
}
