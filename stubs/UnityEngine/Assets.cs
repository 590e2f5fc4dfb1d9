// Stand-in for the Unity engine, not the engine itself: resources loaded by name, text and sound
// assets, sound sources timed by the frame clock, and PlayerPrefs kept in a small file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// Registers an object, such as a prefab built by the host, under a path; a GameObject
        /// leaves the scene, as an asset is not part of it.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            GameObject go = asset as GameObject;
            if (go != null)
            {
                go.transform.Detach();
            }
            assets[path] = asset;
        }

        /// <summary>
        /// A registered object, else a file of that name under the Resources folder: a WAV file
        /// gives an AudioClip, any other a TextAsset.
        /// </summary>
        public static Object Load(string path)
        {
            Object asset;
            if (assets.TryGetValue(path, out asset))
            {
                return asset;
            }

            string dir = Path.Combine(folder, Path.GetDirectoryName(path));
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            asset = files[0].EndsWith(".wav") ? new AudioClip(File.ReadAllBytes(files[0])) : (Object)new TextAsset(File.ReadAllText(files[0]));
            asset.name = Path.GetFileNameWithoutExtension(files[0]);
            return asset;
        }
    }

    public class TextAsset : Object
    {
        public readonly string text;

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class AudioClip : Object
    {
        public readonly float length;

        /// <summary>
        /// The length in seconds comes from the WAV header: the data chunk's size over the byte rate.
        /// </summary>
        internal AudioClip(byte[] wav)
        {
            int byteRate = BitConverter.ToInt32(wav, 28);
            for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
            {
                if (Encoding.ASCII.GetString(wav, i, 4) == "data")
                {
                    length = BitConverter.ToInt32(wav, i + 4) / (float)byteRate;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Plays its clip: it is playing until the clip's length of frame time has passed, unless it
    /// loops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        private bool playing;
        private float startTime;

        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.time - startTime < clip.length); }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    /// <summary>
    /// Keeps its values in a small file, one "key=value" line each, so they outlive the program.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                int split = line.LastIndexOf('=');
                values[line.Substring(0, split)] = line.Substring(split + 1);
            }
            return values;
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static float GetFloat(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;
        }

        public static void SetFloat(string key, float value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value.ToString(CultureInfo.InvariantCulture);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }
    }
}
