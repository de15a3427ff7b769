// Stand-in for the rest of the Unity engine's API that the game calls: maths, time, touch input, player prefs,
// JSON, the application and its network state, sound (printed, as there is no speaker) and the screenshot types.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1), right = new Vector3(1, 0, 0),
			forward = new Vector3(0, 0, 1), back = new Vector3(0, 0, -1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = (target - current).magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + (target - current) / distance * maxDistanceDelta;
		}
	}
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static readonly Vector2 zero = new Vector2(0, 0), right = new Vector2(1, 0), up = new Vector2(0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}
	public struct Quaternion {
		/// <summary>
		/// identity here is all zeros, as the stub has no fields, unlike Unity's identity, which
		/// has w = 1.
		/// </summary>
		public static readonly Quaternion identity = new Quaternion();
	}
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static readonly Color white = new Color(1, 1, 1, 1), red = new Color(1, 0, 0, 1), green = new Color(0, 1, 0, 1),
			cyan = new Color(0, 1, 1, 1), magenta = new Color(1, 0, 1, 1), yellow = new Color(1, 0.92156863f, 0.015686275f, 1);
	}
	public static class ColorUtility {
		/// Reads "#RRGGBB" or "#RRGGBBAA".
		public static bool TryParseHtmlString(string htmlString, out Color color) {
			color = new Color();
			string hex = htmlString.TrimStart('#');
			if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, null, out uint v)) return false;
			if (hex.Length == 6) v = v << 8 | 0xFF;
			color = new Color((v >> 24) / 255f, (v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f);
			return true;
		}
	}
	public static class Mathf {
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}
	public static class Random {
		static System.Random source = new System.Random();
		public static void InitState(int seed) => source = new System.Random(seed);
		/// The maximum is excluded.
		public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : source.Next(minInclusive, maxExclusive);
	}
	public static class Time {
		/// <summary>
		/// These are plain fields here, set by whoever steps the frames, unlike Unity, where they
		/// are read-only and the engine advances them.
		/// </summary>
		public static float deltaTime, time;
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}
	public static class Input {
		/// Set by whoever plays the device's part, before each frame.
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
	}
	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
	}

	/// Keeps its strings in one JSON file: the PLAYERPREFS_FILE setting, else playerprefs.json in the working folder.
	public static class PlayerPrefs {
		static string loadedPath;
		static Dictionary<string, string> prefs;
		static Dictionary<string, string> Prefs {
			get {
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
				if (path != loadedPath) {
					loadedPath = path;
					prefs = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";
		/// <summary>
		/// Each set writes the whole file at once in this stub, unlike Unity, which saves on
		/// PlayerPrefs.Save or on quit.
		/// </summary>
		public static void SetString(string key, string value) {
			Prefs[key] = value;
			File.WriteAllText(loadedPath, JsonSerializer.Serialize(prefs));
		}
	}
	/// Public fields, handed on to System.Text.Json.
	public static class JsonUtility {
		static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), fields);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, fields);
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public static class Application {
		/// Player settings, set by the start.
		public static string bundleIdentifier = "", productName = "";
		/// The device's browser or store is not here: the URL is printed.
		public static void OpenURL(string url) => Console.WriteLine("[browser] opens " + url);
		/// <summary>
		/// The stub reports only LAN or none and never a carrier network, and it checks for any
		/// network interface, not for internet access.
		/// </summary>
		public static NetworkReachability internetReachability =>
			NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
	}

	public class AudioClip : Object { }
	/// There is no speaker here: each sound is printed.
	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() => Console.WriteLine("[sound] plays " + clip.name);
		public void Pause() => Console.WriteLine("[sound] pauses " + clip.name);
		public void UnPause() => Console.WriteLine("[sound] resumes " + clip.name);
		public void PlayOneShot(AudioClip shot) => Console.WriteLine("[sound] plays " + shot.name);
	}
	/// Keeps the values it is given; no clip is played.
	public class Animator : Component {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
	}
	public class TextAsset : Object {
		public TextAsset(string text) => this.text = text;
		public string text { get; }
	}
	public class Sprite : Object { }

	public static class Screen {
		/// <summary>
		/// The screen size is fixed here, unlike Unity, which reports the device's real screen.
		/// </summary>
		public static int width = 1080, height = 1920;
	}
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
	public enum TextureFormat { RGB24 }
	/// Nothing is rendered here, so a read screen is a blank picture.
	public class Texture2D : Object {
		readonly int width, height;
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
		public void ReadPixels(Rect source, int destX, int destY) { } // nothing is rendered: the pixels stay blank
		public void Apply() { } // no graphics card to upload to
		public byte[] EncodeToPNG() {
			var pixels = new MemoryStream();
			using (var zlib = new ZLibStream(pixels, CompressionLevel.Fastest)) {
				zlib.Write(new byte[(width * 3 + 1) * height]); // each row: filter 0, then black RGB pixels
			}
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8; // bit depth
			header[9] = 2; // RGB
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Chunk(Stream png, string type, byte[] data) {
			byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray(), number = new byte[4];
			uint crc = ~0u;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = crc >> 1 ^ (0xEDB88320u & (uint)-(int)(crc & 1));
			}
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			png.Write(body);
			BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			png.Write(number);
		}
	}
	public class WWWForm {
		internal readonly List<(string field, string fileName, byte[] contents)> files = new List<(string, string, byte[])>();
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) => files.Add((fieldName, fileName, contents));
	}
}
