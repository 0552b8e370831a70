/*
 * Checks asset bundle loading through each loader source, and the loading of master tables, all
 * through the static AssetLoader and the master singletons. Each test calls Stage.Reset and then
 * AssetsJob.UseSource to pick where bundles come from. The loader built for that source stays in
 * use for the rest of the test. AssetsJob.Wait subscribes to an observable and returns a mapped
 * result, and the tests expect a failure to come back as text starting with "OnError: ".
 * AssetBundleLog.Output collects what the loaders log, so messages can be checked after a load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabelor.MasterData;
using Example;
using UniRx;
using UnityEngine;
using VELBEVEX;
using VELBEVEX.AssetBundle;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J2 asset bundles from each source and J3 master data.
    /// </summary>
    public class AssetsTests : IDisposable
    {
        /// <summary>
        /// The bundle most tests load from; its name appears in the log lines, as in "Load
        /// Succeeded: sample/demo - spring".
        /// </summary>
        private const string Bundle = "sample/demo";

        /// <summary>
        /// The settings as shipped and no loader left behind for the next test.
        /// </summary>
        public void Dispose()
        {
            // xUnit makes a new instance for each test and disposes it afterwards, so every test
            // that switches to "network" or "resources" hands the next one the streaming source
            // again.
            AssetsJob.UseSource("streaming");
        }

        private static string names(TextAsset[] assets)
        {
            // Joins the loaded texts with commas in array order, so a comparison checks the order
            // as well as the contents, e.g. "秋,春,夏".
            return string.Join(",", assets.Select(a => a.text).ToArray());
        }

        [Fact]
        public void AnAssetLoadsFromABundleInStreamingAssets()
        {
            Stage.Reset();
            AssetsJob.UseSource("streaming");
            Assert.Equal("春", AssetsJob.Wait(AssetLoader.OnLoadAsObservable<TextAsset>(Bundle, "spring"), a => a.text));
            // After a finished load the bundle reports full progress, 1.
            Assert.Equal(1f, AssetLoader.DownloadProgress(Bundle));
            Assert.Contains("Load Succeeded: sample/demo - spring", AssetBundleLog.Output);
        }

        [Fact]
        public void TheConfigChoosesTheLoaderUntilRelease()
        {
            Stage.Reset();
            // Paired by index with AssetsJob.Sources, so the order of that array decides which
            // loader type each entry must give.
            var expected = new[] { typeof(AssetLoaderFromWWW), typeof(AssetLoaderFromStreamingAssets), typeof(AssetLoaderFromResources) };
            for (int i = 0; i < AssetsJob.Sources.Length; i++)
            {
                AssetsJob.UseSource(AssetsJob.Sources[i]);
                // The return value is not checked; the call goes through the current loader before
                // the next line reads its type.
                AssetLoader.DownloadProgress(Bundle);
                Assert.Equal(expected[i], AssetsJob.Loader().GetType());
            }
            // Turning useStreamingAssets on after the loop still leaves the Resources loader from
            // the last pass in place, so a loader, once chosen, is not replaced when the config
            // changes.
            Stage.Set(AssetBundleConfig.Instance, "useStreamingAssets", true);
            Assert.IsType<AssetLoaderFromResources>(AssetsJob.Loader());
        }

        [Fact]
        public void SeveralNamesComeInTheOrderAskedAndOneMissingNameFailsThemAll()
        {
            Stage.Reset();
            // Resources loads one name at a time and merges; StreamingAssets takes all at once.
            foreach (var source in new[] { "resources", "streaming" })
            {
                AssetsJob.UseSource(source);
                // The names come back in the order asked, autumn, spring, summer, whichever loader
                // is used, and the request with "winter" fails as a whole rather than giving
                // spring alone.
                Assert.Equal("秋,春,夏", AssetsJob.Wait(AssetLoader.OnLoadAsObservable<TextAsset>(Bundle, new[] { "autumn", "spring", "summer" }), names));
                Assert.StartsWith("OnError: Asset not found", AssetsJob.Wait(AssetLoader.OnLoadAsObservable<TextAsset>(Bundle, new[] { "spring", "winter" }), names));
                // The missing asset is logged in red rich text, naming the bundle and the asset.
                Assert.Contains("<color=red>Asset not found: sample/demo - winter</color>", AssetBundleLog.Output);
            }
            AssetsJob.UseSource("streaming");
            // A bundle that does not exist fails the load, and the last log line ends with the
            // bundle name.
            Assert.StartsWith("OnError: ", AssetsJob.Wait(AssetLoader.OnLoadAsObservable<TextAsset>("sample/nothing"), a => a.text));
            Assert.EndsWith(": sample/nothing</color>", AssetBundleLog.Output.TrimEnd());
        }

        [Fact]
        public void ASceneLoadIsToldToItsCallbacksAsToItsSubscriber()
        {
            Stage.Reset();
            AssetsJob.UseSource("streaming");
            // Gives the scene named "demo" an action to run when it is loaded.
            Host.RegisterScene("demo", () => Stage.Go("Paddock"));
            string completed = null, error = null;
            // The subscriber gets its value and completedEvent receives the loaded scene, whose
            // name is "demo".
            Assert.Equal("done", AssetsJob.Wait(AssetLoader.OnLoadSceneAsObservable(Bundle, completedEvent: scene => completed = scene.name), _ => "done"));
            Assert.Equal("demo", completed);
            var failed = AssetsJob.Wait(AssetLoader.OnLoadSceneAsObservable("sample/nothing", errorEvent: e => error = e), _ => "done");
            // errorEvent receives the same error the subscriber sees; AssetsJob.Short cuts it to
            // the form that Wait reports.
            Assert.Equal("OnError: " + AssetsJob.Short(error), failed);
        }

        [Fact]
        public void UrlsFollowTheSourceAndThePlatformFolder()
        {
            Stage.Reset();
            AssetsJob.UseSource("network");
            // With the network source a path is appended to the server address after
            // "AssetBundles/".
            Assert.Equal("http://127.0.0.1:18080/assets/AssetBundles/Android/master/jockey", AssetBundleUtil.GetAssetBundleUrl("Android/master/jockey"));
            Assert.Equal("http://127.0.0.1:18080/assets/", AssetBundleUtil.ResourceServerAddress);
            // An address given without a trailing slash still gets exactly one slash before
            // "AssetBundles".
            AssetsJob.UseSource("network", "http://127.0.0.1:9/x");
            Assert.Equal("http://127.0.0.1:9/x/AssetBundles/iOS", AssetBundleUtil.GetAssetBundleUrl(AssetBundleUtil.GetPlatformFolderForAssetBundles(RuntimePlatform.IPhonePlayer)));
            AssetsJob.UseSource("streaming");
            // The streaming source puts bundles under dataPath + "/StreamingAssets/AssetBundles";
            // for LinuxPlayer the platform folder adds no segment here.
            Assert.Equal(Application.dataPath + "/StreamingAssets/AssetBundles/master/jockey", AssetBundleUtil.GetAssetBundleUrl(AssetBundleUtil.GetPlatformFolderForAssetBundles(RuntimePlatform.LinuxPlayer).UrlCombine("master/jockey")));
            AssetsJob.UseSource("resources");
            // The resources source builds a file URL from dataPath with "Assets" replaced by
            // "AssetBundles", followed by the platform folder, e.g. ".../WebGL/master/jockey".
            Assert.Equal("file://" + Application.dataPath.Replace("Assets", "AssetBundles") + "/WebGL/master/jockey", AssetBundleUtil.GetAssetBundleUrl(AssetBundleUtil.GetPlatformFolderForAssetBundles(RuntimePlatform.WebGLPlayer).UrlCombine("master/jockey")));
        }

        [Fact]
        public void AMasterLoadsOnceAndLooksUpByIdInItsOwnTable()
        {
            Stage.Reset();
            AssetsJob.UseSource("streaming");
            Assert.Equal("loaded", AssetsJob.Wait(RaceMaster.Instance.Load(), _ => "loaded"));
            // Each master looks ids up in its own table: 205 is found in RaceMaster and 101 in
            // OnlineRaceMaster.
            Assert.Equal("皐月賞", RaceMaster.Instance.GetRace(205).Name);
            AssetsJob.Wait(OnlineRaceMaster.Instance.Load(), _ => "loaded");
            Assert.Equal("オンライン杯", OnlineRaceMaster.Instance.GetRace(101).Name);

            var log = AssetBundleLog.Output;
            var again = false;
            // A second Load of a loaded master emits at once, without waiting, and logs nothing
            // new.
            RaceMaster.Instance.Load().Subscribe(_ => again = true);
            Assert.True(again);
            Assert.Equal(log, AssetBundleLog.Output);
        }

        [Fact]
        public void AnUnknownIdGivesNullAndTheMastersThatLogItLogAnError()
        {
            Stage.Reset();
            AssetsJob.UseSource("streaming");
            var errors = new List<string>();
            Application.LogCallback collect = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            Application.logMessageReceived += collect;
            try
            {
                AssetsJob.Wait(OnlineRaceMaster.Instance.Load(), _ => "loaded");
                AssetsJob.Wait(LineageMaster.Instance.Load(), _ => "loaded");
                Assert.Null(OnlineRaceMaster.Instance.GetRace(205));
                Assert.Null(LineageMaster.Instance.GetLineage(9));
                // Only OnlineRaceMaster logs its miss as an error; LineageMaster gives null
                // silently.
                Assert.Equal(new[] { "RaceId is not found: 205" }, errors);
            }
            finally
            {
                Application.logMessageReceived -= collect;
            }
        }

        [Fact]
        public void NgWordsAreNoneBeforeTheLoadAndPatternsExpandAfterTheOriginalEntries()
        {
            Stage.Reset();
            AssetsJob.UseSource("streaming");
            // Before Load there is no list at all, null rather than empty.
            Assert.Null(NgWordMaster.Instance.GetNgWordAll());
            AssetsJob.Wait(NgWordMaster.Instance.Load(), _ => "loaded");
            // The original entries come first, the pattern among them, and then "a[bc]d[ef]" is
            // expanded into every choice of one letter from each bracket: abde, abdf, acde, acdf.
            Assert.Equal(new[] { "ばか", "a[bc]d[ef]", "abde", "abdf", "acde", "acdf" }, Enumerable.Range(0, 6).Select(i => NgWordMaster.Instance.GetNgWordAll()[i]).ToArray());
        }
    }
}
