/*
 * Static entry point for loading assets and scenes from asset bundles. On first use it picks one
 * IAssetLoader implementation from AssetBundleConfig, keeps it, and forwards every call to it. The
 * OnLoad methods wrap its callback API in UniRx observables, and the Obsolete methods expose the
 * callbacks directly. Release discards the loader, so the next call chooses again from the config.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UniRx;
using VELBEVEX.Network;

namespace VELBEVEX.AssetBundle
{
	public class AssetLoader
	{
		/// <summary>
		/// Created on first access by Loader and cleared by Release.
		/// </summary>
		private static IAssetLoader loader = null;

		/// <summary>
		/// 末尾の param 引数。
		/// </summary>
		public static string[] Variants { get; set; }

		/// <summary>
		/// アセットバンドルのロード中.
		/// </summary>
		public static bool IsLoading { get { return Loader.IsLoading; } }

		/// <summary>
		/// 通信エラー時のエラー通知を表示してよいか、コールバックで指定します.
		/// </summary>
		public static Func<NetworkException, IObservable<bool>> ErrorConfirmation { get; set; }

		/// <summary>
		/// Precedence is network, then StreamingAssets, then the fallback loader, the same order
		/// AssetBundleUtil uses to build URLs.
		/// </summary>
		private static IAssetLoader Loader
		{
			get
			{
				if (loader == null)
				{
					// ネットワークを利用する。
					if (AssetBundleConfig.IsNetworkConnect == true)
					{
						loader = AssetLoaderFromWWW.CreateInstance();
					}
					// アプリザシップ内からロードする。
					else if (AssetBundleConfig.UseStreamingAssets == true)
					{
						loader = AssetLoaderFromStreamingAssets.CreateInstance();
					}
					// Assets 直下から読み込みを行う。
					else
					{
						loader = AssetLoaderFromResources.CreateInstance();
					}
				}
				return (loader);
			}
		}

		public static void Initialize(System.Action completedEvent, System.Action<string> errorEvent)
		{
			Loader.Initialize(completedEvent, errorEvent);
		}

		/// <summary>
		/// 指定された素材をアセットバンドルからリソースを取り出す。
		/// </summary>
		/// <param name="assetBundleName">アセットバンド名称。</param>
		/// <param name="assetName">アセット名称。</param>
		public static IObservable<T> OnLoadAsObservable<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
		{
			// Observable.Create starts the load only on subscription, and each subscriber starts
			// its own load; disposing the subscription does not stop a load already started.
			return (Observable.Create<T>(observer =>
			{
				Loader.Load<T>(assetBundleName, assetName, obj => {
					observer.OnNext(obj);
					observer.OnCompleted();
				}, err => {
					// The loader's error string becomes the message of a plain Exception.
					observer.OnError(new Exception(err));
				});

				return (Disposable.Create(() => {}));
			}));
		}

		/// <summary>
		/// 指定された素材をアセットバンドルからリソースを取り出す。
		/// </summary>
		/// <param name="assetBundleName">アセットバンド名称。</param>
		/// <param name="assetNames">アセット名称。</param>
		public static IObservable<T[]> OnLoadAsObservable<T>(string assetBundleName, IEnumerable<string> assetNames) where T : UnityEngine.Object
		{
			// A loader that implements IOptimizedAssetLoader is handed all names in one request.
			var optLoader = Loader as IOptimizedAssetLoader;
			if (optLoader != null)
			{
				return (Observable.Create<T[]>(observer =>
				{
					optLoader.Load<T>(assetBundleName, assetNames, obj =>
					{
						observer.OnNext(obj);
						observer.OnCompleted();
					}, err => {
						observer.OnError(new Exception(err));
					});

					return (Disposable.Create(() => {}));
				}));
			}

			// Otherwise each name loads on its own and is tagged with its index; results merge in
			// finishing order, then ToList and the sort restore input order. E.g. with [a, b, c]
			// where b finishes first, the list is [(b,1),(a,0),(c,2)] and the result is [a, b, c].
			// One failed load fails the whole result, and an empty name list yields an empty
			// array.
			return (assetNames.Select((assetName, i) =>
				{
					return (OnLoadAsObservable<T>(assetBundleName, assetName).Select(obj => new { obj = obj, i = i }));
				}).Merge().ToList().Select(list => list.OrderBy(pair => pair.i).Select(pair => pair.obj).ToArray()));
		}

		/// <summary>
		/// アセットバンドル名称から当該アセットバンドルをロードする
		/// </summary>
		/// <param name="assetBundleName">アセットバンド名称。</param>
		public static IObservable<T> OnLoadAsObservable<T>(string assetBundleName) where T : UnityEngine.Object
		{
			return (Observable.Create<T>(observer =>
			{
				Loader.Load<T>(assetBundleName, obj => {
					observer.OnNext(obj);
					observer.OnCompleted();
				}, err => {
					observer.OnError(new Exception(err));
				});

				return (Disposable.Create(() => {}));
			}));
		}

		/// <summary>
		/// シーンをアセットバンドルからロードする
		/// </summary>
		public static IObservable<Unit> OnLoadSceneAsObservable(string assetBundleName, LoadSceneMode sceneMode = LoadSceneMode.Additive, Action<UnityEngine.SceneManagement.Scene> completedEvent = null, Action<string> errorEvent = null)
		{
			return (Observable.Create<Unit>(observer =>
			{
				// The asset name is the text after the last '/', e.g. "scenes/battle" gives
				// "battle"; a name with no '/' is used whole because LastIndexOf returns -1.
				string assetName = assetBundleName.Substring(assetBundleName.LastIndexOf('/') + 1);

				Loader.LoadScene(assetBundleName, assetName, sceneMode, obj =>
				{
					// The caller's callback runs before the observer is notified.
					if (completedEvent != null) completedEvent(obj);
					observer.OnNext(Unit.Default);
					observer.OnCompleted();
				}, err =>
				{
					// The error callback runs before the stream fails.
					if (errorEvent != null) errorEvent(err);
					observer.OnError(new Exception(err));
				});

				return (Disposable.Create(() => {}));
			}));
		}

		[System.Obsolete("Please use OnLoadAsObservable<T>")]
		public static void Load<T>(string assetBundleName, string assetName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object
		{
			Loader.Load<T>(assetBundleName, assetName, completedEvent, errorEvent);
		}
		[System.Obsolete("Please use OnLoadAsObservable<T>")]
		public static void Load<T>(string assetBundleName, Action<T> completedEvent, Action<string> errorEvent) where T : UnityEngine.Object
		{
			Loader.Load<T>(assetBundleName, completedEvent, errorEvent);
		}

		/// <summary>
		/// シーンをアセットバンドルからロードする
		/// 受け取るassetBundleNameは先頭に同じバージョンを追加する
		/// </summary>
		public static void LoadScene(string assetBundleName, LoadSceneMode sceneMode = LoadSceneMode.Additive, Action<UnityEngine.SceneManagement.Scene> completedEvent = null, Action<string> errorEvent = null)
		{
			string assetName = assetBundleName.Substring(assetBundleName.LastIndexOf('/') + 1);
			Loader.LoadScene(assetBundleName, assetName, sceneMode, completedEvent, errorEvent);
		}

		/// <summary>
		/// ロードされたシーンをアンロードする
		/// 受け取るassetBundleNameは先頭に同じバージョンを追加する
		/// </summary>
		public static void UnloadScene(string assetBundleName, Action completedEvent = null)
		{
			string assetName = assetBundleName.Substring(assetBundleName.LastIndexOf('/') + 1);
			Loader.UnloadScene(assetBundleName, assetName, completedEvent);
		}

		/// <summary>
		/// リソースの明示的な解放（現状リソースを取って置いてそれを使い回す仕様の場合はここで明示的にリソースを解放する)
		/// </summary>
		public static void Release()
		{
			// Does nothing if no loader was ever created; clearing the field makes the next call
			// choose a loader from the config again.
			if (loader != null)
			{
				loader.Release();
				loader = null;
			}
		}

		/// <summary>
		/// 素材のダウンロード況を確認
		/// </summary>
		/// <param name="assetBundleName">素材名称。</param>
		/// <returns>進捗(0～1.0)。</returns>
		public static float DownloadProgress(string assetBundleName)
		{
			return Loader.DownloadProgress(assetBundleName);
		}

		public static void SetVariant(string variant)
		{
		}
	}
}
