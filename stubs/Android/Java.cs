// Stands in for Mono.Android's Java.Lang, Android.Runtime, Android.OS, Android.Util, Android.Text and
// Android.Graphics(.Drawables): the small value types of the framework, backed by the stand-in device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Java.Lang
{
	public partial class Object : IDisposable
	{
		public Object() { }
		public void Dispose() { Dispose(true); }
		/// <summary>
		/// Disposing frees nothing here, whereas Mono.Android's Java.Lang.Object releases the Java
		/// peer behind its handle.
		/// </summary>
		protected virtual void Dispose(bool disposing) { }
	}
}

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0 }

	public static partial class ResourceIdManager
	{
		static bool done;

		/// <summary>Calls UpdateIdValues of the app's generated Resource class (found by reflection), once.</summary>
		public static void UpdateIdValues()
		{
			Type r = Android.App.Device.ResourceType;
			if (done || r == null)
				return;
			done = true;
			MethodInfo m = r.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
			if (m != null)
				m.Invoke(null, null);
		}
	}
}

namespace Android.OS
{
	public partial interface IBinder { }

	internal class Binder : Java.Lang.Object, IBinder { }

	public partial class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public Bundle() { }
		public Bundle(Bundle other) { foreach (var kv in other.Values) Values[kv.Key] = kv.Value; }

		public Java.Lang.Object Get(string key)
		{
			object v;
			if (!Values.TryGetValue(key, out v) || v == null)
				return null;
			return v as Java.Lang.Object ?? new Boxed(v);
		}

		public ICollection<string> KeySet() { return new List<string>(Values.Keys); }

		public string GetString(string key) { object v; return Values.TryGetValue(key, out v) ? v as string : null; }

		/// <summary>A .NET value seen as a Java object (ToString gives the value).</summary>
		class Boxed : Java.Lang.Object
		{
			readonly object value;
			public Boxed(object value) { this.value = value; }
			public override string ToString() { return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); }
		}
	}

	public enum BuildVersionCodes { Honeycomb = 11, Lollipop = 21 }

	public static partial class Build
	{
		public static string Manufacturer { get { return "StandIn"; } }
		public static string Model { get { return "StandIn Device"; } }

		public static partial class VERSION
		{
			/// <summary>
			/// These are fixed values, so every run reports Android 5.0 (Lollipop), whereas Android
			/// reads the release and SDK level from the device.
			/// </summary>
			public static string Release { get { return "5.0"; } }
			public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.Lollipop; } }
		}
	}

	[Flags]
	public enum WakeLockFlags { ScreenBright = 10 }

	public partial class PowerManager : Java.Lang.Object
	{
		internal PowerManager() { }

		public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) { return new WakeLock(tag); }

		public partial class WakeLock : Java.Lang.Object
		{
			readonly string tag;
			int count;
			internal WakeLock(string tag) { this.tag = tag; }
			public bool IsHeld { get { return count > 0; } }
			public void Acquire() { count++; Android.App.Device.Current?.SetWakeLock(tag, true); }
			public void Release()
			{
				if (count == 0)
					throw new InvalidOperationException("WakeLock under-locked " + tag);
				if (--count == 0)
					Android.App.Device.Current?.SetWakeLock(tag, false);
			}
		}
	}

}

namespace Android.Util
{
	public enum DisplayMetricsDensity { Low = 120, Medium = 160, High = 240, Xhigh = 320 }

	public partial class DisplayMetrics : Java.Lang.Object
	{
		/// <summary>
		/// All four values are fixed: a 720x1280 screen at density 2, which is 320 dpi or Xhigh.
		/// Android reports the real display's values instead.
		/// </summary>
		public float Density { get { return 2f; } }
		public DisplayMetricsDensity DensityDpi { get { return DisplayMetricsDensity.Xhigh; } }
		public int HeightPixels { get { return 1280; } }
		public int WidthPixels { get { return 720; } }
	}

	/// <summary>logcat: written to log.txt in the device's data folder, never to the screen.</summary>
	public static partial class Log
	{
		static readonly object sync = new object();

		/// <summary>
		/// Lines go to log.txt instead of logcat. Without a current device nothing is written and 0
		/// is returned. Otherwise the result is the length of the whole formatted line in chars,
		/// not the byte count that Android's Log returns.
		/// </summary>
		static int Write(char level, string tag, string msg)
		{
			var d = Android.App.Device.Current;
			if (d == null)
				return 0;
			string line = DateTime.Now.ToString("MM-dd HH:mm:ss.fff") + " " + level + "/" + tag + ": " + msg + "\n";
			lock (sync)
				File.AppendAllText(Path.Combine(d.DataDir, "log.txt"), line);
			return line.Length;
		}

		public static int Verbose(string tag, string msg) { return Write('V', tag, msg); }
		public static int Debug(string tag, string msg) { return Write('D', tag, msg); }
		public static int Info(string tag, string msg) { return Write('I', tag, msg); }
		public static int Warn(string tag, string msg) { return Write('W', tag, msg); }
		public static int Error(string tag, string msg) { return Write('E', tag, msg); }
	}
}

namespace Android.Text
{
	public partial class TextChangedEventArgs : EventArgs
	{
		internal TextChangedEventArgs() { }
	}
}

namespace Android.Graphics
{
	public partial struct Color
	{
		readonly int argb;
		public Color(int argb) { this.argb = argb; }
		public static Color Black { get { return new Color(unchecked((int)0xFF000000)); } }
		public static Color Transparent { get { return new Color(0); } }
		public static implicit operator int(Color c) { return c.argb; }
		public override string ToString() { return "#" + argb.ToString("X8"); }
	}

	public sealed partial class Bitmap : Java.Lang.Object
	{
		readonly int width, height;
		internal Bitmap(int width, int height) { this.width = width; this.height = height; }
		public override string ToString() { return "bitmap " + width + "x" + height; }
	}

	public partial class BitmapFactory : Java.Lang.Object
	{
		/// <summary>Reads the size from a PNG, GIF or JPEG header; null when the bytes are no image.</summary>
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
		{
			if (data == null || length < 24)
				return null;
			Func<int, int> b = i => data[offset + i];
			if (b(0) == 0x89 && b(1) == 'P' && b(2) == 'N' && b(3) == 'G')
				return new Bitmap(b(16) << 24 | b(17) << 16 | b(18) << 8 | b(19), b(20) << 24 | b(21) << 16 | b(22) << 8 | b(23));
			if (b(0) == 'G' && b(1) == 'I' && b(2) == 'F')
				return new Bitmap(b(6) | b(7) << 8, b(8) | b(9) << 8);
			if (b(0) != 0xFF || b(1) != 0xD8)
				return null;
			for (int i = 2; i + 9 < length; )
			{
				if (b(i) != 0xFF)
					return null;
				int m = b(i + 1), len = b(i + 2) << 8 | b(i + 3);
				if (m >= 0xC0 && m <= 0xC3)
					return new Bitmap(b(i + 7) << 8 | b(i + 8), b(i + 5) << 8 | b(i + 6));
				i += 2 + len;
			}
			return null;
		}
	}
}

namespace Android.Graphics.Drawables
{
	public abstract partial class Drawable : Java.Lang.Object
	{
		public override string ToString() { return GetType().Name; }
	}

	public partial class ColorDrawable : Drawable
	{
		readonly Color color;
		public ColorDrawable(Color color) { this.color = color; }
		public override string ToString() { return color.ToString(); }
	}

	/// <summary>A drawable resource, known by its name.</summary>
	internal class ResourceDrawable : Drawable
	{
		readonly string name;
		public ResourceDrawable(string name) { this.name = name; }
		public override string ToString() { return name; }
	}
}
