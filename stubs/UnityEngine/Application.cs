// Stand-in for the Unity engine (Debug, Application, RuntimePlatform, Input, attributes,
// ScriptableObject): not Unity's code. The data folder (Application.dataPath) is the "Assets"
// folder beside the program, where the game's Resources/ and StreamingAssets/ are copied by the
// build.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }

        private static void Write(LogType type, object message)
        {
            var text = message == null ? "Null" : message.ToString();
            Application.Report(text, type);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Every Debug message; when nothing listens, messages go to standard error.</summary>
        public static event LogCallback logMessageReceived;

        internal static void Report(string text, LogType type)
        {
            var handler = logMessageReceived;
            if (handler != null)
            {
                // The stack trace argument is always an empty string in this stub, unlike Unity,
                // which passes the trace of the logging call.
                handler(text, string.Empty, type);
            }
            else
            {
                Console.Error.WriteLine("[" + type + "] " + text);
            }
        }

        public static RuntimePlatform platform
        {
            get
            {
                // Only the three player values come out here, never an editor or mobile one; Unity
                // reports the platform actually running, editors included.
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32NT: return RuntimePlatform.WindowsPlayer;
                    case PlatformID.MacOSX: return RuntimePlatform.OSXPlayer;
                    default: return RuntimePlatform.LinuxPlayer;
                }
            }
        }

        public static string dataPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets").Replace('\\', '/'); }
        }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static string persistentDataPath { get { return Path.Combine(Path.GetTempPath(), "persistent").Replace('\\', '/'); } }

        /// <summary>
        /// Always true in this stub, unlike Unity, which gives false in the editor outside Play
        /// mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        /// <summary>
        /// A plain stored value here that nothing reads; in Unity it paces the frame rate.
        /// </summary>
        public static int targetFrameRate { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<string> Pressed = new HashSet<string>();
        internal static readonly HashSet<string> Down = new HashSet<string>();

        /// <summary>
        /// An unknown button name just gives false in this stub, unlike Unity, which throws an
        /// ArgumentException for a button not set up in the input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return Down.Contains(buttonName); }
        public static bool GetMouseButtonDown(int button) { return Down.Contains("Mouse" + button); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = string.Empty;
            return instance;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { this.Types = new[] { requiredComponent }; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { this.Types = new[] { requiredComponent, requiredComponent2 }; }
        internal Type[] Types { get; private set; }
    }
}
