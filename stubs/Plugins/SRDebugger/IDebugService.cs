// Stand-in for SRDebugger.Services.IDebugService (SRDebugger, Stompy Robot): what SRDebug.Instance offers.
namespace SRDebugger.Services
{
    public interface IDebugService
    {
        /// <summary>Whether the panel has been opened.</summary>
        bool IsDebugPanelVisible { get; }

        /// <summary>Opens the panel on <paramref name="tab"/>, asking for the PIN first when <paramref name="requireEntryCode"/>.</summary>
        void ShowDebugPanel(DefaultTabs tab, bool requireEntryCode = true);
    }
}
