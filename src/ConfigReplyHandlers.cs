/*
 * Decodes an init reply's Base64 body, parses it as JSON, deserializes it into a config and
 * applies it, then dispatches LoadMainConfig with that config.
 */
using UnityEngine;

public class ConfigReplyHandlers
{
	public static void ApplyInitConfig(HttpResponse response)
	{
		Config config = null;
		if (response.Status == HttpStatus.OK)
		{
			string readData = Base64Codec.DecodeBase64(response.Text);
			JSONObject json = JSONObject.Create(readData, -2, false, false);
			if (!json.IsNull)
			{
				config = ConfigSerializer.Deserialize(json);
				// When the active config already has the same isDemo value, this returns early, so
				// the new config is neither applied nor dispatched.
				if (RedirectConfig.ActiveConfig != null && RedirectConfig.ActiveConfig.isDemo == config.isDemo)
				{
					Debug.LogError("[Config] Now we have valid config");
					return;
				}
				RedirectConfig.ApplyConfigWithCasinoCheck(config);
			}
			else
			{
				Debug.LogError("[init] config is null");
			}
		}
		else
		{
			Debug.LogError("[init] status " + response.Status);
		}
		// On a non-OK status or a null JSON result, config is still null here and listeners
		// receive null.
		EventDispatcher.Dispatch(EventDispatcher.LoadMainConfig, config);
	}
}
