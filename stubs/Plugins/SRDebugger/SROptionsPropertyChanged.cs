// Stand-in for SRDebugger's SROptionsPropertyChanged delegate (SRDebugger, Stompy Robot): what the game's own SROptions raises when an option changes.

/// <summary>Raised by SROptions.OnPropertyChanged so the panel refreshes that option.</summary>
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
