// Stand-in for SRDebug (SRDebugger, Stompy Robot): the entry point to the in-game debug panel, which here is the player's "option" command.
using SRDebugger;
using SRDebugger.Services;
using UnityEngine;
using UnityStandIn;

/// <summary>
/// The debug panel service. Nothing is drawn: opening the panel is logged and remembered (the
/// player's "option" command is the panel's Options tab). It closes when the engine resets.
/// </summary>
public static class SRDebug
{
    sealed class DebugService : IDebugService
    {
        public bool IsDebugPanelVisible { get; set; }

        public void ShowDebugPanel(DefaultTabs tab, bool requireEntryCode = true)
        {
            IsDebugPanelVisible = true;
            Debug.Log("SRDebugger: debug panel shown on the " + tab + " tab" + (requireEntryCode ? " (entry code asked)" : ""));
        }
    }

    static readonly DebugService service = new DebugService();

    static SRDebug()
    {
        EngineLoop.Resetting += () => service.IsDebugPanelVisible = false;
    }

    public static IDebugService Instance
    {
        get { return service; }
    }
}
