/*
 * Builds the base URLs from which asset bundles are read. The source is chosen from
 * AssetBundleConfig in a fixed order: a network server, then StreamingAssets, then a folder beside
 * the project's Assets folder. The platform folder name and the platform base URL are worked out
 * on first read and cached for the rest of the run.
 */
using UnityEngine;

namespace VELBEVEX.AssetBundle
{
	public static class AssetBundleUtil
	{
		private static string platformBaseUrl = null;
		private static string platformFolderForAssetBundles;
		private static string resourceServerAddress;

		/// <summary>
		/// Cached on first read, so changing ResourceServerAddress later does not change this
		/// value.
		/// </summary>
		public static string PlatformBaseUrl { get { return platformBaseUrl ?? (platformBaseUrl = GetAssetBundleUrl(PlatformFolderForAssetBundles)); } }

		public static string PlatformFolderForAssetBundles { get { return (platformFolderForAssetBundles ?? (platformFolderForAssetBundles = GetPlatformFolderForAssetBundles(Application.platform))); } }

		public static string ResourceServerAddress
		{
			get { return resourceServerAddress; }
			set { resourceServerAddress = value; }
		}

		/// <summary>
		/// AssetBundleへのパスを返す
		/// </summary>
		public static string GetAssetBundleUrl(string path)
		{
			string url = null;
			// Returns null when the config asset cannot be loaded.
			if (AssetBundleConfig.Instance != null)
			{
				if (AssetBundleConfig.IsNetworkConnect == true)
				{
					// Falls back to the configured default server and stores it, so every later
					// call reuses that address until something sets another.
					ResourceServerAddress = ResourceServerAddress ?? AssetBundleConfig.DefaultServerAddress;
					url = ResourceServerAddress.UrlCombine(AssetBundleConfig.AssetBundleFolderName);
				}
				else if (AssetBundleConfig.UseStreamingAssets == true)
				{
					url = string.Format("{0}/{1}", Application.streamingAssetsPath, AssetBundleConfig.AssetBundleFolderName);
				}
				else
				{
					url = ("file://" + Application.dataPath).Replace("Assets", AssetBundleConfig.AssetBundleFolderName);
				}
				// The caller's path is appended to whichever base was chosen above.
				url = url.UrlCombine(path);
			}
			return url;
		}

		/// <summary>
		/// プラットフォーム毎のフォルダ名を返す
		/// </summary>
		public static string GetPlatformFolderForAssetBundles(RuntimePlatform platform)
		{
			switch (platform)
			{
			case RuntimePlatform.Android:
				return "Android";
			case RuntimePlatform.IPhonePlayer:
				return "iOS";
			case RuntimePlatform.WindowsPlayer:
				return "Windows";
			case RuntimePlatform.OSXPlayer:
				return "OSX";
			case RuntimePlatform.WebGLPlayer:
				return "WebGL";
			default:
				// Any platform not listed, including the editor platforms, gives null.
				return null;
			}
		}
	}
}
