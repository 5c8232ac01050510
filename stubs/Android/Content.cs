// Stands in for Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res: contexts,
// intents, shared preferences (files in the device's data folder), the package manager and the app's
// resources (Resources/values of the app, ids from its Resource class).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.OS;

namespace Android.Content
{
	public abstract partial class Context : Java.Lang.Object
	{
		public const string InputMethodService = "input_method";
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string PowerService = "power";

		public virtual Context ApplicationContext { get { return Device.Current.Application; } }
		public Android.Content.PM.PackageManager PackageManager { get { return Device.Current.PackageManager; } }
		public string PackageName { get { return Device.Current.Package; } }
		public Android.Content.Res.Resources Resources { get { return Device.Current.Resources; } }

		public string GetString(int resId) { return Resources.GetString(resId); }
		public Java.Lang.Object GetSystemService(string name) { return Device.Current.GetSystemService(name); }
		public void StartActivity(Intent intent) { Device.Current.StartActivity(this, intent); }
		public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }
		public void StartService(Intent service) { Device.Current.StartService(service); }

		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			// The mode argument is ignored here; Android takes it into account when it creates the
			// file.
			return Device.Current.GetPreferences(name);
		}
	}

	public partial class ContextWrapper : Context { }

	public enum FileCreationMode { Private = 0 }

	public partial class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";

		Bundle extras;

		public Intent(Context packageContext, Type type) { Component = type; }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

		public string Action { get; set; }
		internal Android.Net.Uri Data { get; set; }
		/// <summary>The class the intent names (an activity or a service of the app).</summary>
		internal Type Component { get; set; }
		public Bundle Extras { get { return extras == null ? null : new Bundle(extras); } }

		Intent Put(string name, object value)
		{
			if (extras == null)
				extras = new Bundle();
			extras.Values[name] = value;
			return this;
		}

		public Intent PutExtra(string name, int value) { return Put(name, value); }
		public Intent PutExtra(string name, string value) { return Put(name, value); }

		public int GetIntExtra(string name, int defaultValue)
		{
			object v;
			return extras != null && extras.Values.TryGetValue(name, out v) && v is int ? (int)v : defaultValue;
		}

		public string GetStringExtra(string name) { return extras == null ? null : extras.GetString(name); }

		public override string ToString()
		{
			string s = Component != null ? Component.FullName : Action;
			if (Data != null)
				s += " " + Data;
			if (extras != null)
				s += " {" + string.Join(", ", extras.Values.Select(kv => kv.Key + "=" + kv.Value)) + "}";
			return s;
		}
	}

	public partial interface ISharedPreferences
	{
		string GetString(string key, string defValue);
		int GetInt(string key, int defValue);
		bool GetBoolean(string key, bool defValue);
		ISharedPreferencesEditor Edit();
	}

	public partial interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		bool Commit();
	}

	/// <summary>One preferences file, shared_prefs/NAME.xml in the data folder, in Android's own format.</summary>
	internal class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly string path;
		readonly Dictionary<string, object> map = new Dictionary<string, object>();

		public SharedPreferences(string path)
		{
			this.path = path;
			if (!File.Exists(path))
				return;
			foreach (var e in XDocument.Load(path).Root.Elements())
			{
				string v = (string)e.Attribute("value");
				string key = (string)e.Attribute("name");
				// Only string, int and boolean entries are read; Android's long, float and set
				// entries are skipped, and because Save rewrites the whole file from the map, they
				// are lost on the next Commit.
				switch (e.Name.LocalName)
				{
					case "string": map[key] = e.Value; break;
					case "int": map[key] = int.Parse(v, CultureInfo.InvariantCulture); break;
					case "boolean": map[key] = v == "true"; break;
				}
			}
		}

		T Get<T>(string key, T def)
		{
			lock (map)
			{
				object v;
				return map.TryGetValue(key, out v) ? (T)v : def;
			}
		}

		public string GetString(string key, string defValue) { return Get(key, defValue); }
		public int GetInt(string key, int defValue) { return Get(key, defValue); }
		public bool GetBoolean(string key, bool defValue) { return Get(key, defValue); }
		public ISharedPreferencesEditor Edit() { return new Editor(this); }

		void Save(Dictionary<string, object> changes)
		{
			lock (map)
			{
				foreach (var kv in changes)
				{
					if (kv.Value == null)
						map.Remove(kv.Key);
					else
						map[kv.Key] = kv.Value;
				}
				var root = new XElement("map");
				foreach (var kv in map)
				{
					string type = kv.Value is string ? "string" : kv.Value is bool ? "boolean" : "int";
					var e = new XElement(type, new XAttribute("name", kv.Key));
					if (kv.Value is string)
						e.Value = (string)kv.Value;
					else
						e.Add(new XAttribute("value", kv.Value is bool ? ((bool)kv.Value ? "true" : "false") : Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
					root.Add(e);
				}
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(path);
			}
		}

		class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();

			public Editor(SharedPreferences prefs) { this.prefs = prefs; }
			ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
			public ISharedPreferencesEditor PutString(string key, string value) { return Put(key, value); }
			public ISharedPreferencesEditor PutInt(string key, int value) { return Put(key, value); }
			public ISharedPreferencesEditor PutBoolean(string key, bool value) { return Put(key, value); }
			/// <summary>
			/// Always returns true: a failed write throws out of Save, where Android's commit
			/// returns false.
			/// </summary>
			public bool Commit() { prefs.Save(changes); return true; }
		}
	}

	public abstract partial class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public partial class BroadcastReceiverAttribute : Attribute
	{
		public string Permission { get; set; }
	}

	public partial class DialogClickEventArgs : EventArgs
	{
		internal DialogClickEventArgs() { }
	}

	public partial class DialogMultiChoiceClickEventArgs : EventArgs
	{
		internal DialogMultiChoiceClickEventArgs() { }
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags { }

	public enum ScreenOrientation { Portrait = 1 }

	[Flags]
	public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

	public partial class PackageInfo : Java.Lang.Object
	{
		public int VersionCode { get; internal set; }
		public string VersionName { get; internal set; }
	}

	public partial class PackageManager : Java.Lang.Object
	{
		internal PackageManager() { }

		/// <summary>Only the app itself is installed.</summary>
		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			var d = Device.Current;
			// Another name throws InvalidOperationException, not Android's
			// PackageManager.NameNotFoundException, so a catch for that type does not see it; the
			// flags are ignored.
			if (packageName != d.Package)
				throw new InvalidOperationException("PackageManager$NameNotFoundException: " + packageName);
			return new PackageInfo { VersionCode = d.VersionCode, VersionName = d.VersionName };
		}
	}
}

namespace Android.Content.Res
{
	/// <summary>The app's resources: Resources/values/*.xml next to the app assembly, ids from its Resource class.</summary>
	public partial class Resources : Java.Lang.Object
	{
		readonly Device device;
		readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		readonly Dictionary<string, string> colors = new Dictionary<string, string>();
		readonly Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics();

		internal Resources(Device device, string valuesDir)
		{
			this.device = device;
			if (!Directory.Exists(valuesDir))
				return;
			foreach (var file in Directory.GetFiles(valuesDir, "*.xml"))
			{
				foreach (var e in XDocument.Load(file).Root.Elements())
				{
					string name = (string)e.Attribute("name");
					if (e.Name == "string")
						strings[name] = Unescape(e.Value);
					else if (e.Name == "color")
						colors[name] = e.Value.Trim();
				}
			}
		}

		/// <summary>Android's string rules: white space runs collapse unless quoted; escapes \n, \t, \', \".</summary>
		static string Unescape(string s)
		{
			s = s.Trim();
			if (s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"')
				s = s.Substring(1, s.Length - 2);
			else
				s = System.Text.RegularExpressions.Regex.Replace(s, "\\s+", " ");
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}

		public Android.Util.DisplayMetrics DisplayMetrics { get { return metrics; } }

		string Name(string kind, int id)
		{
			string name = device.NameOf(kind, id);
			if (name == null)
				throw new KeyNotFoundException("Resources$NotFoundException: " + kind + " resource ID #0x" + id.ToString("x"));
			return name;
		}

		public string GetString(int id)
		{
			string name = Name("String", id), value;
			if (!strings.TryGetValue(name, out value))
				throw new KeyNotFoundException("Resources$NotFoundException: String resource '" + name + "' #0x" + id.ToString("x"));
			return value;
		}

		/// <summary>A string by name (for @string/name in layouts); null when unknown.</summary>
		internal string StringByName(string name)
		{
			string value;
			return strings.TryGetValue(name, out value) ? value : null;
		}

		public Android.Graphics.Color GetColor(int id)
		{
			string name = Name("Color", id), value;
			if (!colors.TryGetValue(name, out value))
				throw new KeyNotFoundException("Resources$NotFoundException: Color resource '" + name + "'");
			while (value.StartsWith("@color/"))
				value = colors[value.Substring(7)];
			string hex = value.TrimStart('#');
			uint argb = uint.Parse(hex, NumberStyles.HexNumber);
			// #RGB and #ARGB are not expanded as Android expands them: #F00 parses as 0xF00 and
			// becomes 0xFF000F00, where Android gives opaque red.
			if (hex.Length <= 6)
				argb |= 0xFF000000;
			return new Android.Graphics.Color(unchecked((int)argb));
		}

		public Android.Graphics.Drawables.Drawable GetDrawable(int id)
		{
			return new Android.Graphics.Drawables.ResourceDrawable(Name("Drawable", id));
		}

		/// <summary>The id of a resource by name and kind ("drawable", "string", ...); 0 when there is none.</summary>
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			int slash = name.IndexOf('/');
			if (slash > 0)
			{
				defType = name.Substring(0, slash).TrimStart('@');
				name = name.Substring(slash + 1);
			}
			// defPackage is ignored and only the app's Resource class is searched, so
			// @android:drawable/x gives 0 here, where Android returns the framework's id.
			return device.IdOf(defType, name);
		}
	}
}
