/*
 * Loads one bundle's assets once per source in Sources and prints what each load gives. Run starts
 * a GameServer for the network address, and each source begins with UseSource, which resets the
 * loader and the AssetBundleConfig flags. Then come the asset, names, main-asset and scene loads,
 * the scene unload, a missing bundle and the per-platform URLs. Wait turns each observable load
 * into a printed line by stepping frames until it answers, and Short strips the local folders from
 * what is printed.
 */
using System;
using System.Linq;
using System.Reflection;
using ServerStandIn;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using VELBEVEX;
using VELBEVEX.AssetBundle;

namespace Example
{
    /// <summary>
    /// J2: assets, main assets and scenes from bundles, taken from the asset server stand-in, from
    /// StreamingAssets and from Resources in turn.
    /// </summary>
    public static class AssetsJob
    {
        public const string Name = "assets";
        public const string About = "J2: asset bundles from the network, streaming assets and resources";

        /// <summary>
        /// Run visits the sources in this order, and UseSource turns on only the flag of the one it
        /// is given.
        /// </summary>
        public static readonly string[] Sources = { "network", "streaming", "resources" };

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "assets.json");
            var bundle = (string)input["bundle"];
            var asset = (string)input["asset"];
            var names = input["names"].Select(n => (string)n).ToArray();
            Stage.Reset();
            using (var server = new GameServer(Application.streamingAssetsPath, null))
            {
                foreach (var source in Sources)
                {
                    UseSource(source, server.AssetAddress);
                    Stage.Print("== " + source + ": " + Short(AssetBundleUtil.GetAssetBundleUrl(bundle)));
                    Stage.Print("progress before: " + AssetLoader.DownloadProgress(bundle));
                    Stage.Print("one asset " + asset + ": " + Wait(AssetLoader.OnLoadAsObservable<TextAsset>(bundle, asset), a => a.text));
                    Stage.Print("loader: " + Loader().GetType().Name + ", progress after: " + AssetLoader.DownloadProgress(bundle));
                    Stage.Print("names " + string.Join(", ", names) + ": " + Wait(AssetLoader.OnLoadAsObservable<TextAsset>(bundle, names), a => string.Join(", ", a.Select(t => t.text).ToArray())));
                    Stage.Print("main asset: " + Wait(AssetLoader.OnLoadAsObservable<TextAsset>(bundle), a => a.text));
                    // The scene takes the bundle's last path segment as its name; loading it runs
                    // this builder, which gives the scene a Paddock object for the root listing on
                    // the next line.
                    Host.RegisterScene(SceneName(bundle), () => Stage.Go("Paddock"));
                    // The loaded value is ignored: the line lists the root objects of the scene
                    // found by that name.
                    Stage.Print("scene: " + Wait(AssetLoader.OnLoadSceneAsObservable(bundle, completedEvent: scene => Stage.Print("  completedEvent: " + scene.name)), _ => string.Join(", ", SceneManager.GetSceneByName(SceneName(bundle)).GetRootGameObjects().Select(g => g.name).ToArray())));
                    if (SceneManager.GetSceneByName(SceneName(bundle)).isLoaded)
                    {
                        var unloaded = false;
                        AssetLoader.UnloadScene(bundle, () => unloaded = true);
                        // Steps frames, at most 600, until the unload callback sets the flag.
                        Host.RunUntil(() => unloaded, 600, paced: true);
                        Stage.Print("scene unloaded: " + !SceneManager.GetSceneByName(SceneName(bundle)).isLoaded);
                    }
                    Stage.Print("missing " + input["missing"] + ": " + Wait(AssetLoader.OnLoadAsObservable<TextAsset>((string)input["missing"], asset), a => a.text));
                    Stage.Print("platform urls (PlatformBaseUrl " + Short(AssetBundleUtil.PlatformBaseUrl) + "):");
                    foreach (var platform in new[] { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer, RuntimePlatform.WindowsPlayer, RuntimePlatform.OSXPlayer, RuntimePlatform.WebGLPlayer, RuntimePlatform.LinuxPlayer })
                    {
                        Stage.Print("  " + platform + ": " + Short(AssetBundleUtil.GetAssetBundleUrl(AssetBundleUtil.GetPlatformFolderForAssetBundles(platform).UrlCombine(bundle))));
                    }
                }
                AssetLoader.Release();
            }
        }

        /// <summary>
        /// Points the loaded AssetBundleConfig at one source (network, streaming, resources), as
        /// the settings asset would, and releases the loader so the next load builds a new one.
        /// </summary>
        public static void UseSource(string source, string serverAddress = null)
        {
            // Released first so the next load builds a loader from the flags set below, not one
            // made for the previous source.
            AssetLoader.Release();
            // One of the three flags is true for a name in Sources; any other name leaves all
            // three false.
            Stage.Set(AssetBundleConfig.Instance, "isNetworkConnect", source == "network");
            Stage.Set(AssetBundleConfig.Instance, "useStreamingAssets", source == "streaming");
            Stage.Set(AssetBundleConfig.Instance, "useResourcesLoad", source == "resources");
            // Clears the private static platformBaseUrl so the value from the previous source's
            // settings doesn't carry over.
            typeof(AssetBundleUtil).GetField("platformBaseUrl", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            AssetBundleUtil.ResourceServerAddress = serverAddress;
        }

        public static object Loader()
        {
            return typeof(AssetLoader).GetField("loader", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>
        /// Steps frames (in real time: downloads run on the wall clock) until the load ends; its
        /// result as shown, or the error it ended with.
        /// </summary>
        public static string Wait<T>(UniRx.IObservable<T> load, Func<T, string> show)
        {
            // null means no answer yet; the first value or error sets it and ends the wait.
            string result = null;
            load.Subscribe(value => result = show(value), error => result = "OnError: " + Short(error.Message));
            // A load that completes without a value, or a show that returns null, leaves result
            // null until the 600 frames run out, giving "(no answer)".
            Host.RunUntil(() => result != null, 600, paced: true);
            return result ?? "(no answer)";
        }

        public static string SceneName(string bundle)
        {
            // Text after the last '/', e.g. "scenes/race" gives "race"; with no '/' LastIndexOf
            // gives -1 and the whole name is kept.
            return bundle.Substring(bundle.LastIndexOf('/') + 1);
        }

        /// <summary>
        /// A URL or message with the program's folder left out.
        /// </summary>
        public static string Short(string text)
        {
            // The second replacement swaps every "Assets" in the data path, e.g. /p/Assets becomes
            // /p/AssetBundles, and that folder prints as <AssetBundles>.
            return text == null ? "null" : text.Replace(Application.dataPath, "<Assets>").Replace(Application.dataPath.Replace("Assets", "AssetBundles"), "<AssetBundles>");
        }
    }
}
