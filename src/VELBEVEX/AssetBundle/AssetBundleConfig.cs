/*
 * Holds the asset-bundle load settings in a ScriptableObject asset that is loaded from a Resources
 * folder under ConfigName. Static properties read every setting through Instance, so callers need
 * no reference to the asset. If the asset cannot be loaded, Instance returns null and each static
 * property throws a NullReferenceException when read.
 */
using UnityEngine;

namespace VELBEVEX.AssetBundle
{
	public class AssetBundleConfig : ScriptableObject
	{
		/// <summary>
		/// Passed straight to Resources.Load, so the asset must carry this exact name inside a
		/// Resources folder.
		/// </summary>
		public const	string		ConfigName	= "VELBEVEX.AssetBundle.Config";

		// AssetBundleConfig のファイルを参照しやすくする。
		private	static AssetBundleConfig instance;

		private	static readonly object LockObject = new object();

		[SerializeField] private bool   isNetworkConnect;      // ネットワークからの素材読み込みを行うか。
		[SerializeField] private bool   useStreamingAssets;    // ローカルからの素材読み込みを行うか。
		[SerializeField] private bool   useResourcesLoad;      // リソース内の素材を読み込む。
		[SerializeField] private string assetBundleFolderName; // アセットバンドル素材のフォルダ名称。
		[SerializeField] private string extensionName;         // アセットバンド素材の拡張子。
		[SerializeField] private string defaultServerAddress;  // 素材管理サーバの初期アドレス。
		[SerializeField] private float  timeOutSeconds;        // ネットワーク接続時のタイムアウト設定(秒)。
		[SerializeField] private bool   isAppendHashName;      // アセットバンドルにハッシュ値を追加したファイルを利用する。

		public static bool   IsNetworkConnect      { get { return Instance.isNetworkConnect; } }
		public static bool   UseStreamingAssets    { get { return Instance.useStreamingAssets; } }
		public static bool   UseResourcesLoad      { get { return Instance.useResourcesLoad; } }
		public static string AssetBundleFolderName { get { return Instance.assetBundleFolderName; } }
		public static string DefaultServerAddress  { get { return Instance.defaultServerAddress; } }
		public static float  TimeOutSeconds        { get { return Instance.timeOutSeconds; } }
		public static bool   IsAppendHashName      { get { return Instance.isAppendHashName; } }

		public static AssetBundleConfig Instance
		{
			get {
				// Double-checked locking: the outer test skips the lock once loaded, and the inner
				// test stops two threads that both saw null from loading twice.
				if (instance == null)
				{
					lock (LockObject)
					{
						if (instance == null)
						{
							// Resources フォルダのアセットを格納する(基本的にアセットバンド用設定ファイル)
							instance = Resources.Load<AssetBundleConfig>(ConfigName);
						}
					}
				}
				// A failed load leaves instance null, so the next access tries Resources.Load
				// again.
				return (instance);
			}
		}
	}
}
