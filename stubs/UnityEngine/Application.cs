// Stand-in for Unity's Application, Time, Input, Screen, Random, Debug, PlayerPrefs, SystemInfo,
// LayerMask and the Android Java bridge, as a desktop player that is neither Android nor an editor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, Android, LinuxPlayer, LinuxEditor }

    public enum SystemLanguage { Chinese, Dutch, English, French, German, Hindi, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// This always reports LinuxPlayer, whereas Unity reports the platform the player is
        /// actually running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                string _strLanguage = c.Name.Length == 0 ? "English" : (c.IsNeutralCulture ? c : c.Parent).EnglishName;
                return Enum.TryParse(_strLanguage, out SystemLanguage l) ? l : SystemLanguage.Unknown;
            }
        }

        /// <summary>Loads at the end of the current frame.</summary>
        public static void LoadLevel(string _strName) { Host.LoadLevel(_strName); }
        public static void LoadLevel(int _iIndex) { Host.LoadLevel(_iIndex); }
        /// <summary>
        /// Unity's LoadLevelAsync loads in the background and returns an AsyncOperation; here it
        /// returns nothing and loads at the end of the frame, just as LoadLevel does.
        /// </summary>
        public static void LoadLevelAsync(string _strName) { Host.LoadLevel(_strName); }

        public static void OpenURL(string _strUrl)
        {
            // This only prints the URL, whereas Unity opens it in the system browser.
            Console.WriteLine("OpenURL: " + _strUrl);
        }

        /// <summary>
        /// Unity closes the player after OnApplicationQuit; here the process keeps running and only
        /// Host.mbQuit records the request, so the host's loop must check it.
        /// </summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in Host.Live())
                Host.Send(b, "OnApplicationQuit");
            Host.mbQuit = true;
        }
    }

    public static class Time
    {
        internal static float mfLevelLoadTime;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get { return time - mfLevelLoadTime; } }
    }

    public static class Input
    {
        public static bool GetKeyDown(string _strName) { return Host.mobjKeys.Contains(_strName); }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed 1080, whereas Unity gives the real screen or window height.
        /// </summary>
        public static int height { get { return 1080; } }
    }

    public static class Random
    {
        private static readonly System.Random mobjRandom = new System.Random();

        /// <summary>
        /// NextDouble is below 1, so this never returns _fMax, while Unity's float Range includes
        /// its maximum.
        /// </summary>
        public static float Range(float _fMin, float _fMax) { return _fMin + (float)mobjRandom.NextDouble() * (_fMax - _fMin); }
    }

    public static class Debug
    {
        public static void Log(object _objMessage) { Console.WriteLine(_objMessage); }
    }

    public static class LayerMask
    {
        private static readonly string[] mstrLayers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Truck" };

        public static int NameToLayer(string _strName) { return Array.IndexOf(mstrLayers, _strName); }
    }

    /// <summary>
    /// Strings kept across runs in a text file, one "key=value" a line (both URL-escaped). The file
    /// is $PLAYERPREFS_FILE, or playerprefs.txt in the user's .local/share/truck-parking folder.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> mobjValues;

        public static string Path
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "truck-parking", "playerprefs.txt");
            }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (mobjValues == null)
                    mobjValues = File.Exists(Path)
                        ? File.ReadAllLines(Path).Select(l => l.Split('=')).Where(p => p.Length == 2)
                            .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]))
                        : new Dictionary<string, string>();
                return mobjValues;
            }
        }

        public static string GetString(string _strKey)
        {
            return Values.TryGetValue(_strKey, out string v) ? v : string.Empty;
        }

        public static void SetString(string _strKey, string _strValue)
        {
            Values[_strKey] = _strValue;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
            // This rewrites the whole file on every SetString, while Unity keeps changes in memory
            // until PlayerPrefs.Save or quit.
            File.WriteAllLines(Path, Values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
        }

        /// <summary>Every saved key and value, for the host to show.</summary>
        public static IReadOnlyDictionary<string, string> All { get { return Values; } }
    }

    /// <summary>Read from this machine where .NET can tell; the rest are a desktop's plain values.</summary>
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVendor { get { return string.Empty; } }
        public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
        public static bool supportsVibration { get { return false; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
        public static bool supportsShadows { get { return false; } }
    }

    /// <summary>Android's Java bridge: never reached off Android, so its members do nothing.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string _strClassName, params object[] _objArgs) { }
        public T GetStatic<T>(string _strField) { return default(T); }
        public T Call<T>(string _strMethod, params object[] _objArgs) { return default(T); }
        public void Call(string _strMethod, params object[] _objArgs) { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string _strClassName) : base(_strClassName) { }
    }
}
