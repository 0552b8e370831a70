using System;
using System.Collections.Generic;
using System.Linq;

namespace VELBEVEX.AssetBundle
{
	/// <summary>
	/// Reads bundles shipped with the app, in StreamingAssets, and can take several assets from
	/// one bundle in one call.
	/// </summary>
	public class AssetLoaderFromStreamingAssets : AssetLoaderFromWWW, IOptimizedAssetLoader
	{
		public new static IAssetLoader CreateInstance()
		{
			return Create<AssetLoaderFromStreamingAssets>();
		}

		public void Load<T>(string assetBundleName, IEnumerable<string> assetNames, Action<T[]> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object
		{
			var names = assetNames.ToArray();
			this.StartCoroutine(this.loadBundle(assetBundleName, null, errorEvent, bundle =>
			{
				var assets = names.Select(name => bundle.LoadAsset<T>(name)).ToArray();
				var missing = Array.FindIndex(assets, a => a == null);
				if (missing >= 0)
				{
					this.fail("Asset not found", assetBundleName, names[missing], errorEvent);
					return;
				}
				AssetBundleLog.Succeeded(assetBundleName, string.Join(", ", names));
				completedEvent(assets);
			}));
		}
	}
}
