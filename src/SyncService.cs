using System.Collections.Generic;
using SlotViews;

/// <summary>
/// One web view controller per channel (ChannelNames). A channel is open from OpenWebView until its
/// controller closes.
/// </summary>
public class SyncService
{
	private Dictionary<string, WebViewController> controllers = new Dictionary<string, WebViewController>();
	private List<string> openChannels = new List<string>();

	/// <summary>
	/// showUi shows the bar with the "<" button that closes the view.
	/// </summary>
	public void OpenWebView(string channel, string url, UniWebViewEdgeInsets landscapeInsets, UniWebViewEdgeInsets portraitInsets, bool showUi)
	{
		if (!controllers.ContainsKey(channel))
		{
			controllers[channel] = new WebViewController(channel);
		}
		controllers[channel].onClosed = name => openChannels.Remove(name);
		if (!openChannels.Contains(channel))
		{
			openChannels.Add(channel);
		}
		controllers[channel].ShowPageWithUi(url, landscapeInsets, portraitInsets, !showUi);
	}

	public void CloseWebView(string channel)
	{
		if (IsWebViewOpen(channel))
		{
			controllers[channel].Close();
		}
	}

	public bool IsWebViewOpen(string channel)
	{
		return openChannels.Contains(channel);
	}
}
