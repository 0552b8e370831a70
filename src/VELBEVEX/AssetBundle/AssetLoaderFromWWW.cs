/*
 * Gives two IAssetLoader versions behind the same calls. AssetLoaderFromWWW downloads each bundle
 * once and keeps it by name. A second dictionary holds the downloads still running, so
 * simultaneous requests share one download. Each load runs as a coroutine on a GameObject that
 * survives scene loads, and reports through its completed or error callback.
 * AssetLoaderFromResources answers at once from Resources, and both versions load and unload
 * scenes through the same SceneManager helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace VELBEVEX.AssetBundle
{
	/// <summary>
	/// Downloads bundles from where AssetBundleUtil points (the asset server), once each, and takes
	/// assets and scenes from them. Successes and failures go to AssetBundleLog.
	/// </summary>
	public class AssetLoaderFromWWW : MonoBehaviour, IAssetLoader
	{
		/// <summary>
		/// Bundles stay here, loaded, until Release unloads them all. A name that is in this
		/// dictionary is never downloaded again.
		/// </summary>
		private readonly Dictionary<string, UnityEngine.AssetBundle> bundles = new Dictionary<string, UnityEngine.AssetBundle>();
		/// <summary>
		/// Holds only downloads in progress. An entry goes in when a download starts and comes out
		/// when it ends, on success or failure, so IsLoading is true only while one runs.
		/// </summary>
		private readonly Dictionary<string, WWW> downloads = new Dictionary<string, WWW>();

		public static IAssetLoader CreateInstance()
		{
			return Create<AssetLoaderFromWWW>();
		}

		protected static T Create<T>() where T : AssetLoaderFromWWW
		{
			var go = new GameObject(typeof(T).Name);
			// Keeps the loader and its running coroutines alive across scene loads.
			DontDestroyOnLoad(go);
			return go.AddComponent<T>();
		}

		public bool IsLoading
		{
			get { return this.downloads.Count > 0; }
		}

		public void Initialize(Action completedEvent, Action<string> errorEvent)
		{
			completedEvent();
		}

		public float DownloadProgress(string assetBundleName)
		{
			WWW www;
			if (this.bundles.ContainsKey(assetBundleName))
			{
				return 1f;
			}
			// A loaded bundle reports 1, one still downloading reports WWW's progress from 0 to 1,
			// and any other name, including a failed download, reports 0.
			return this.downloads.TryGetValue(assetBundleName, out www) ? www.progress : 0f;
		}

		public void Load<T>(string assetBundleName, string assetName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object
		{
			this.StartCoroutine(this.loadBundle(assetBundleName, assetName, errorEvent, bundle =>
			{
				var asset = bundle.LoadAsset<T>(assetName);
				if (asset == null)
				{
					this.fail("Asset not found", assetBundleName, assetName, errorEvent);
					return;
				}
				AssetBundleLog.Succeeded(assetBundleName, assetName);
				completedEvent(asset);
			}));
		}

		public void Load<T>(string assetBundleName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object
		{
			this.StartCoroutine(this.loadBundle(assetBundleName, null, errorEvent, bundle =>
			{
				// A bundle with no mainAsset counts as a missing asset, so the error path runs
				// instead of a null dereference.
				var asset = bundle.mainAsset == null ? null : bundle.LoadAsset<T>(bundle.mainAsset.name);
				if (asset == null)
				{
					this.fail("Main asset not found", assetBundleName, null, errorEvent);
					return;
				}
				AssetBundleLog.Succeeded(assetBundleName);
				completedEvent(asset);
			}));
		}

		public void LoadScene(string assetBundleName, string assetName, LoadSceneMode sceneMode, Action<Scene> completedEvent, Action<string> errorEvent)
		{
			this.StartCoroutine(this.loadBundle(assetBundleName, assetName, errorEvent, bundle =>
			{
				// assetName must match exactly one of the scene paths that GetAllScenePaths lists,
				// and the same string then goes to SceneManager.
				if (!bundle.GetAllScenePaths().Contains(assetName))
				{
					this.fail("Scene not found", assetBundleName, assetName, errorEvent);
					return;
				}
				AssetLoaderFromResources.loadScene(assetBundleName, assetName, sceneMode, completedEvent);
			}));
		}

		public void UnloadScene(string assetBundleName, string assetName, Action completedEvent)
		{
			AssetLoaderFromResources.unloadScene(assetName, completedEvent);
		}

		public void Release()
		{
			foreach (var bundle in this.bundles.Values)
			{
				// Unload(true) also destroys objects already taken from each bundle. Destroying
				// the GameObject afterwards stops any coroutine still running on it.
				bundle.Unload(true);
			}
			this.bundles.Clear();
			Destroy(this.gameObject);
		}

		/// <summary>
		/// Where a bundle is: the platform's folder, when the platform has one, under the source
		/// that the config names.
		/// </summary>
		protected virtual string GetUrl(string assetBundleName)
		{
			return AssetBundleUtil.GetAssetBundleUrl(AssetBundleUtil.PlatformFolderForAssetBundles.UrlCombine(assetBundleName));
		}

		/// <summary>
		/// Gives the bundle, downloading it first unless it is loaded; a second load of a bundle
		/// being downloaded waits for the same download.
		/// </summary>
		protected IEnumerator loadBundle(string assetBundleName, string assetName, Action<string> errorEvent, Action<UnityEngine.AssetBundle> loaded)
		{
			UnityEngine.AssetBundle bundle;
			// The loop lets a caller that waited on another caller's download check the dictionary
			// again and find the bundle the other coroutine stored.
			while (!this.bundles.TryGetValue(assetBundleName, out bundle))
			{
				WWW www;
				if (this.downloads.TryGetValue(assetBundleName, out www))
				{
					// Waits on the WWW that the first caller started instead of opening a second
					// download of the same URL.
					yield return www;
					// If no bundle is stored by then, the wait ends in an error carrying the
					// download's message, or "Not an asset bundle" when there is no message.
					if (!this.bundles.ContainsKey(assetBundleName))
					{
						this.fail(www.error ?? "Not an asset bundle", assetBundleName, assetName, errorEvent);
						yield break;
					}
					continue;
				}
				// Reached only when there is neither a loaded bundle nor a running download. The
				// entry goes in before the yield so that loads arriving meanwhile find it.
				www = new WWW(this.GetUrl(assetBundleName));
				this.downloads[assetBundleName] = www;
				yield return www;
				this.downloads.Remove(assetBundleName);
				// An error text and a response that is not a bundle both count as failure. Failed
				// names are not kept, so the next load tries again.
				if (!string.IsNullOrEmpty(www.error) || www.assetBundle == null)
				{
					this.fail(www.error ?? "Not an asset bundle", assetBundleName, assetName, errorEvent);
					yield break;
				}
				this.bundles[assetBundleName] = www.assetBundle;
			}
			loaded(bundle);
		}

		protected void fail(string error, string assetBundleName, string assetName, Action<string> errorEvent)
		{
			AssetBundleLog.Error(error, assetBundleName, assetName);
			// The message names the bundle, plus the asset when one is given, for example "Asset
			// not found: ui - icon".
			errorEvent(string.Format("{0}: {1}", error, assetName == null ? assetBundleName : assetBundleName + " - " + assetName));
		}
	}

	/// <summary>
	/// Takes assets from the app's Resources: an asset is (bundle name)/(asset name) there, a
	/// bundle's main asset is at the bundle name, and a scene loads by its name.
	/// </summary>
	public class AssetLoaderFromResources : IAssetLoader
	{
		public static IAssetLoader CreateInstance()
		{
			return new AssetLoaderFromResources();
		}

		public bool IsLoading
		{
			get { return false; }
		}

		public void Initialize(Action completedEvent, Action<string> errorEvent)
		{
			completedEvent();
		}

		public float DownloadProgress(string assetBundleName)
		{
			return 1f;
		}

		public void Load<T>(string assetBundleName, string assetName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object
		{
			this.load(assetBundleName.UrlCombine(assetName), assetBundleName, assetName, completedEvent, errorEvent);
		}

		public void Load<T>(string assetBundleName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object
		{
			this.load(assetBundleName, assetBundleName, null, completedEvent, errorEvent);
		}

		private void load<T>(string path, string assetBundleName, string assetName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object
		{
			// Resources.Load gives null when nothing of type T is at the path, and that is the
			// only failure reported here.
			var asset = Resources.Load<T>(path);
			if (asset == null)
			{
				AssetBundleLog.Error("Asset not found", assetBundleName, assetName);
				errorEvent("Asset not found: " + path);
				return;
			}
			AssetBundleLog.Succeeded(assetBundleName, assetName);
			completedEvent(asset);
		}

		public void LoadScene(string assetBundleName, string assetName, LoadSceneMode sceneMode, Action<Scene> completedEvent, Action<string> errorEvent)
		{
			loadScene(assetBundleName, assetName, sceneMode, completedEvent);
		}

		public void UnloadScene(string assetBundleName, string assetName, Action completedEvent)
		{
			unloadScene(assetName, completedEvent);
		}

		internal static void loadScene(string assetBundleName, string assetName, LoadSceneMode sceneMode, Action<Scene> completedEvent)
		{
			// Completion and the success log come from the operation's completed event once the
			// load finishes, not during this call. completedEvent may be null.
			SceneManager.LoadSceneAsync(assetName, sceneMode).completed += _ =>
			{
				AssetBundleLog.Succeeded(assetBundleName, assetName);
				if (completedEvent != null)
				{
					completedEvent(SceneManager.GetSceneByName(assetName));
				}
			};
		}

		internal static void unloadScene(string assetName, Action completedEvent)
		{
			SceneManager.UnloadSceneAsync(assetName).completed += _ =>
			{
				if (completedEvent != null)
				{
					completedEvent();
				}
			};
		}

		public void Release()
		{
		}
	}
}
