// Stand-in for the Unity engine (JsonUtility, Resources, AssetBundle, WWW, Sprite, Texture2D,
// AudioClip): not Unity's code. JsonUtility hands on to Newtonsoft.Json with Unity's rules (fields
// only: public ones and [SerializeField] ones). An asset bundle is a plain JSON file:
// {"mainAsset": name, "assets": {name: data}, "scenes": [name]}; a sprite, texture or audio clip
// in it is a blank placeholder with that name (audio: {"length": seconds}). WWW hands on to
// HttpWebRequest for http:// and reads the file for file:// and plain paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private sealed class UnityFieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (var type = objectType; type != null && type != typeof(object) && type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Fields holding UnityEngine.Object references are skipped here, unlike
                        // Unity's JsonUtility, which writes them as instance IDs.
                        if (field.IsNotSerialized || typeof(Object).IsAssignableFrom(field.FieldType)) continue;
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField), true)) members.Add(field);
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }

            /// <summary>
            /// Unity's JsonUtility does not serialize dictionaries at all, so data that round-trips
            /// through one here would be dropped in Unity.
            /// </summary>
            protected override JsonContract CreateContract(Type objectType)
            {
                // A serializable dictionary is stored as a JSON object, keys as its property names.
                return base.CreateContract(objectType);
            }
        }

        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldsResolver(),
            MissingMemberHandling = MissingMemberHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, Settings);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            // This stub builds a new ScriptableObject and fills it, unlike Unity, whose FromJson
            // rejects types derived from UnityEngine.Object and accepts them only through
            // FromJsonOverwrite.
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var instance = ScriptableObject.CreateInstance(type);
                FromJsonOverwrite(json, instance);
                return instance;
            }
            return JsonConvert.DeserializeObject(json, type, Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; } = 1;
        public int height { get; protected set; } = 1;
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>A blank placeholder: the name is all it carries.</summary>
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; } = new Texture2D(1, 1);
        public Rect rect { get { return new Rect(0, 0, this.texture.width, this.texture.height); } }

        /// <summary>
        /// The rect and pivot are ignored in this stub: the sprite's rect always spans the whole
        /// texture, while Unity keeps the given rect and pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture };
        }
    }

    public sealed class AudioClip : Object
    {
        public int samples { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return this.frequency == 0 ? 0f : (float)this.samples / this.frequency; } }

        /// <summary>A silent clip of the given length.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // The channels and stream arguments are dropped here, unlike Unity, which keeps the
            // channel count on the clip; no sample data exists.
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();

        internal static void Reset() { Cache.Clear(); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>Reads Assets/Resources/path.json (or any file named path) as the asked type.</summary>
        public static Object Load(string path, Type type)
        {
            // The cache key includes the asked type, so one file loaded as two types gives two
            // objects; Unity returns null when the asset is not of the asked type, whereas this
            // stub builds whatever type is asked.
            var key = type.FullName + ":" + path;
            Object cached;
            if (Cache.TryGetValue(key, out cached) && cached != null) return cached;
            var folder = Path.Combine(Application.dataPath, "Resources");
            var dir = Path.GetDirectoryName(Path.Combine(folder, path));
            if (!Directory.Exists(dir)) return null;
            var file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
            if (file == null) return null;
            var asset = AssetBundle.CreateAsset(Path.GetFileName(path), type, File.ReadAllText(file));
            Cache[key] = asset;
            return asset;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which frees unreferenced assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public sealed class AssetBundle : Object
    {
        private static readonly List<AssetBundle> Loaded = new List<AssetBundle>();

        private JObject assets;
        private string[] scenes;
        private string mainAssetName;

        public bool isStreamedSceneAssetBundle { get { return this.scenes.Length > 0; } }

        public Object mainAsset { get { return this.mainAssetName == null ? null : this.LoadAsset(this.mainAssetName, typeof(Object)); } }

        public static AssetBundle LoadFromFile(string path)
        {
            // A missing file gives null silently here, unlike Unity, which also logs an error.
            return File.Exists(path) ? LoadFromMemory(File.ReadAllBytes(path), Path.GetFileName(path)) : null;
        }

        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, "bundle"); }

        private static AssetBundle LoadFromMemory(byte[] binary, string name)
        {
            JObject root;
            try
            {
                root = JObject.Parse(System.Text.Encoding.UTF8.GetString(binary));
            }
            catch (JsonException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + name + "'.");
                return null;
            }
            var bundle = new AssetBundle
            {
                name = name,
                assets = (root["assets"] as JObject) ?? new JObject(),
                scenes = ((root["scenes"] as JArray) ?? new JArray()).Select(s => (string)s).ToArray(),
                mainAssetName = (string)root["mainAsset"],
            };
            // Loading the same bundle twice simply adds a second entry, unlike Unity, which
            // refuses a bundle whose files are already loaded and logs an error.
            Loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundle[] GetAllLoadedAssetBundles() { return Loaded.ToArray(); }

        /// <summary>
        /// Names come back exactly as the JSON keys are written, unlike Unity, which lists
        /// lower-case asset paths; lookups here are exact and case-sensitive.
        /// </summary>
        public string[] GetAllAssetNames() { return this.assets.Properties().Select(p => p.Name).ToArray(); }

        public string[] GetAllScenePaths() { return this.scenes.ToArray(); }

        public bool Contains(string name) { return this.assets[name] != null; }

        public T LoadAsset<T>(string name) where T : Object { return this.LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            var data = this.assets[name];
            if (data == null) return null;
            return CreateAsset(name, type, data.ToString());
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            // The asset is read at once, before the request completes, unlike Unity, which loads
            // it in the background.
            var request = new AssetBundleRequest(this.LoadAsset(name, typeof(T)));
            Host.FrameStartActions.Add(request.Complete);
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            Loaded.Remove(this);
            // The argument is ignored here; Unity, given true, also destroys every object loaded
            // from the bundle.
            this.destroyed = true;
        }

        internal static Object CreateAsset(string name, Type type, string json)
        {
            if (type == typeof(Sprite)) return new Sprite { name = name };
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(1, 1) { name = name };
            if (type == typeof(AudioClip))
            {
                var clip = JObject.Parse(json.Trim().StartsWith("{") ? json : "{}");
                return AudioClip.Create(name, (int)(((float?)clip["length"] ?? 1f) * 44100), 1, 44100, false);
            }
            if (type == typeof(TextAsset)) return new TextAsset(json) { name = name };
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Object)) type = typeof(TextAsset);
            var asset = type == typeof(TextAsset) ? new TextAsset(json) : (Object)JsonUtility.FromJson(json, type);
            asset.name = name;
            return asset;
        }
    }

    public sealed class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset) { this.asset = asset; }

        public Object asset { get; private set; }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly object gate = new object();
        private byte[] data;
        private string errorText;
        private bool done;
        private float progressValue;
        private AssetBundle bundle;

        private readonly byte[] postData;
        private readonly Dictionary<string, string> headers;

        public WWW(string url) : this(url, null, null) { }

        /// <summary>With post data, the request is a POST with the given headers.</summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            this.postData = postData;
            this.headers = headers ?? new Dictionary<string, string>();
            // A local file is read at once, so its load ends on the next frame as a rule; a
            // download runs beside the frames, on the wall clock.
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                new Thread(this.Fetch) { IsBackground = true }.Start();
            }
            else
            {
                this.Fetch();
            }
        }

        public string url { get; private set; }

        private void Fetch()
        {
            try
            {
                byte[] bytes;
                if (this.url.StartsWith("http://") || this.url.StartsWith("https://"))
                {
                    var request = (HttpWebRequest)WebRequest.Create(this.url);
                    request.Proxy = null;
                    foreach (var header in this.headers)
                    {
                        if (header.Key == "Content-Type") request.ContentType = header.Value; else request.Headers[header.Key] = header.Value;
                    }
                    if (this.postData != null)
                    {
                        request.Method = "POST";
                        request.ContentLength = this.postData.Length;
                        using (var body = request.GetRequestStream()) body.Write(this.postData, 0, this.postData.Length);
                    }
                    using (var response = (HttpWebResponse)request.GetResponse())
                    using (var stream = response.GetResponseStream())
                    using (var memory = new MemoryStream())
                    {
                        var buffer = new byte[8192];
                        long total = response.ContentLength;
                        int read;
                        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            memory.Write(buffer, 0, read);
                            if (total > 0) lock (this.gate) this.progressValue = Math.Min(0.99f, (float)memory.Length / total);
                        }
                        bytes = memory.ToArray();
                    }
                }
                else
                {
                    var path = this.url.StartsWith("file://") ? this.url.Substring("file://".Length) : this.url;
                    bytes = File.ReadAllBytes(path);
                }
                lock (this.gate) { this.data = bytes; this.progressValue = 1f; this.done = true; }
            }
            catch (WebException e)
            {
                var status = e.Response is HttpWebResponse r ? (int)r.StatusCode + " " + r.StatusDescription : e.Message;
                lock (this.gate) { this.errorText = status; this.done = true; }
            }
            catch (Exception e)
            {
                lock (this.gate) { this.errorText = e.Message; this.done = true; }
            }
        }

        public bool isDone { get { lock (this.gate) return this.done; } }

        public override bool keepWaiting { get { return !this.isDone; } }

        public float progress { get { lock (this.gate) return this.progressValue; } }

        public string error { get { lock (this.gate) return this.errorText; } }

        public byte[] bytes { get { lock (this.gate) return this.data; } }

        public string text { get { var b = this.bytes; return b == null ? null : System.Text.Encoding.UTF8.GetString(b); } }

        public AssetBundle assetBundle
        {
            get
            {
                if (this.bundle == null && this.bytes != null) this.bundle = AssetBundle.LoadFromMemory(this.bytes);
                return this.bundle;
            }
        }

        /// <summary>
        /// Empty in this stub, unlike Unity, where disposing a WWW aborts a running download; a
        /// background fetch here keeps running to its end.
        /// </summary>
        public void Dispose() { }
    }
}
