using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace VELBEVEX.AssetBundle
{
	/// <summary>
	/// Loads assets and scenes from asset bundles by bundle and asset name, reporting through
	/// callbacks.
	/// </summary>
	public interface IAssetLoader
	{
		void Initialize(Action completedEvent, Action<string> errorEvent);

		bool IsLoading { get; }

		void Load<T>(string assetBundleName, string assetName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object;

		/// <summary>
		/// The bundle's main asset.
		/// </summary>
		void Load<T>(string assetBundleName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object;

		void LoadScene(string assetBundleName, string assetName, LoadSceneMode sceneMode, Action<Scene> completedEvent, Action<string> errorEvent);

		void UnloadScene(string assetBundleName, string assetName, Action completedEvent);

		void Release();

		/// <summary>
		/// 0 to 1.
		/// </summary>
		float DownloadProgress(string assetBundleName);
	}

	/// <summary>
	/// A loader that takes several assets from one bundle in one call, giving them in the order
	/// asked.
	/// </summary>
	public interface IOptimizedAssetLoader : IAssetLoader
	{
		void Load<T>(string assetBundleName, IEnumerable<string> assetNames, Action<T[]> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object;
	}
}
