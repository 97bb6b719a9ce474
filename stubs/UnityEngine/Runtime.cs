// Stand-in for the engine's runtime services (UnityEngine): time, input, screen, application and log.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// A fixed step that the host can set, where Unity's deltaTime is read-only and measures
		/// the last frame.
		/// </summary>
		public static float deltaTime { get; set; } = 0.02f;
	}

	// Fed by the host through Player before a frame.
	public static class Input
	{
		internal static readonly HashSet<string> keys = new HashSet<string>(), keysBefore = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly bool[] mouseButtons = new bool[3];

		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKeyDown(string name) => keys.Contains(name) && !keysBefore.Contains(name);
		public static bool GetKeyUp(string name) => !keys.Contains(name) && keysBefore.Contains(name);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetMouseButton(int button) => mouseButtons[button];
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		// The desktop's size, a setting of the stand-in.
		public static Resolution currentResolution { get; set; } = new Resolution { width = 1920, height = 1080 };

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The size takes effect at once and fullscreen is ignored, where Unity applies a
			// resolution switch only when the current frame ends.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/');
		/// <summary>
		/// Always false, where Unity gives true in a web player build.
		/// </summary>
		public static bool isWebPlayer => false;
		public static void Quit() => Player.Running = false;

		// The level is built at the start of the next frame, as the registered builder makes it.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Player.pendingLevel = index;
			return Player.pendingLoad = new AsyncOperation();
		}

		// The renderer's stand-in: a blank grey-scale PNG of the screen size times the factor.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			int width = Screen.width * superSize, height = Screen.height * superSize;
			byte[] header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Fastest)) zlib.Write(new byte[(width + 1) * height]);
			using FileStream file = File.Create(filename);
			file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			WriteChunk(file, "IHDR", header);
			WriteChunk(file, "IDAT", pixels.ToArray());
			WriteChunk(file, "IEND", new byte[0]);
		}

		static void WriteChunk(Stream file, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length], number = new byte[4];
			Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			file.Write(number);
			file.Write(body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
			}
			BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			file.Write(number);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Declared only: no script calls it.
	public class WWW { }
}
