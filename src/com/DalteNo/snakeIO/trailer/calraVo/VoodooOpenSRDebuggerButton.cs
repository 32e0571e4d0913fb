/*
 * Opens the SRDebugger panel straight on its Options tab when ShowSRDebugger is called.
 */
using UnityEngine;
using SRDebugger;

namespace Assets.com.DalteNo.snakeIO.trailer.calraVo
{
    public class VoodooOpenSRDebuggerButton : MonoBehaviour
    {
        public void ShowSRDebugger()
        {
            SRDebug.Instance.ShowDebugPanel(SRDebugger.DefaultTabs.Options, false);
        }
    }
}
