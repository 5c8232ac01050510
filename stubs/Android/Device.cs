// The stand-in device itself (the phone and its Android runtime): boots the app from its assembly,
// manifest and resources, runs one UI thread with a message queue, keeps the activity stack, services,
// preferences, dialogs, toasts, notifications and the HUD, and settles after each command.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public partial class Device
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		/// <summary>The device that runs now (one at a time; a new boot replaces the last).</summary>
		public static Device Current { get; private set; }

		/// <summary>The app's generated Resource class.</summary>
		internal static Type ResourceType { get { return Current == null ? null : Current.resourceType; } }

		readonly Assembly app;
		readonly Type resourceType;
		readonly string appDir;
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		readonly Thread ui;
		readonly System.Text.StringBuilder output = new System.Text.StringBuilder();
		readonly object runLock = new object();
		long posted, done;
		internal int AsyncOps;

		public string DataDir { get; private set; }
		public string Package { get; private set; }
		public int VersionCode { get; private set; }
		public string VersionName { get; private set; }
		internal Application Application;
		internal readonly Android.Content.PM.PackageManager PackageManager = new Android.Content.PM.PackageManager();
		internal readonly Android.Content.Res.Resources Resources;
		internal readonly Android.OS.IBinder WindowToken = new Android.OS.Binder();
		internal readonly List<Activity> Stack = new List<Activity>();
		internal readonly List<Dialog> Dialogs = new List<Dialog>();
		internal View Focus;
		internal bool Keyboard;

		Device(Assembly app, string dataDir)
		{
			this.app = app;
			appDir = Path.GetDirectoryName(app.Location);
			var manifest = XDocument.Load(Path.Combine(appDir, "Properties", "AndroidManifest.xml")).Root;
			Package = (string)manifest.Attribute("package");
			VersionCode = (int?)manifest.Attribute(android + "versionCode") ?? 0;
			VersionName = (string)manifest.Attribute(android + "versionName");
			DataDir = Path.GetFullPath(dataDir);
			Directory.CreateDirectory(DataDir);
			Environment.SetEnvironmentVariable("HOME", DataDir);
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", DataDir);
			resourceType = AppTypes.Where(t => t.Name == "Resource" && t.GetNestedType("Layout") != null)
				.OrderBy(t => t.Namespace == app.GetName().Name ? 0 : 1).FirstOrDefault();
			Resources = new Android.Content.Res.Resources(this, Path.Combine(appDir, "Resources", "values"));
			ui = new Thread(Loop) { IsBackground = true, Name = "main" };
		}

		IEnumerable<Type> AppTypes
		{
			get
			{
				try { return app.GetTypes(); }
				catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
			}
		}

		/// <summary>Starts the app as the launcher does: its Application, then its main activity.</summary>
		public static Device Boot(Assembly app, string dataDir)
		{
			if (Current != null)
				Current.Quit();
			int baseline = BusyWorkers();
			HttpWatch.Start();
			var d = new Device(app, dataDir);
			Current = d;
			d.ui.Start();
			d.Post(() =>
			{
				var appType = d.AppTypes.FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
				d.Application = appType == null ? new Application() : (Application)Activator.CreateInstance(appType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				d.Application.OnCreate();
				var main = d.AppTypes.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>() != null && t.GetCustomAttribute<ActivityAttribute>().MainLauncher);
				if (main == null)
					throw new InvalidOperationException("the app has no [Activity(MainLauncher = true)]");
				d.StartActivity(d.Application, new Intent(d.Application, main));
			});
			d.Settle(baseline);
			return d;
		}

		// ---- the UI thread ----

		class UiContext : SynchronizationContext
		{
			readonly Device d;
			public UiContext(Device d) { this.d = d; }
			public override void Post(SendOrPostCallback cb, object state) { d.Post(() => cb(state)); }
			public override void Send(SendOrPostCallback cb, object state)
			{
				if (Thread.CurrentThread == d.ui)
				{
					cb(state);
					return;
				}
				var ev = new ManualResetEventSlim();
				d.Post(() => { try { cb(state); } finally { ev.Set(); } });
				ev.Wait();
			}
			public override void OperationStarted() { Interlocked.Increment(ref d.AsyncOps); }
			public override void OperationCompleted() { Interlocked.Decrement(ref d.AsyncOps); }
			public override SynchronizationContext CreateCopy() { return this; }
		}

		void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new UiContext(this));
			foreach (var a in queue.GetConsumingEnumerable())
			{
				Guard(a);
				Interlocked.Increment(ref done);
			}
		}

		internal bool OnUiThread { get { return Thread.CurrentThread == ui; } }

		internal void Post(Action action)
		{
			Interlocked.Increment(ref posted);
			try { queue.Add(action); }
			catch (InvalidOperationException) { Interlocked.Increment(ref done); }
		}

		internal void PostDelayed(Action action, long delayMillis) { Task.Delay((int)delayMillis).ContinueWith(t => Post(action)); }

		internal void RunOnUiThread(Action action)
		{
			if (OnUiThread)
				action();
			else
				Post(action);
		}

		internal void CheckUiThread(string message)
		{
			if (!OnUiThread)
				throw new InvalidOperationException(message);
		}

		/// <summary>Runs app code; what it throws is reported as Android reports a crash, and the device goes on.</summary>
		internal void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Android.Util.Log.Error("AndroidRuntime", "FATAL EXCEPTION: " + Thread.CurrentThread.Name + "\n" + e);
				var frame = new StackTrace(e).GetFrames().FirstOrDefault(f => f.GetMethod() != null && f.GetMethod().DeclaringType != null && f.GetMethod().DeclaringType.Assembly == app);
				Print("crash: " + e.GetType().Name + ": " + e.Message + (frame != null ? " (in " + frame.GetMethod().DeclaringType.FullName + "." + frame.GetMethod().Name + ")" : ""));
			}
		}

		/// <summary>Counts the app's HTTP requests in flight (HttpClient's diagnostic events), so a command waits for their answers.</summary>
		class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
		{
			internal static int InFlight;
			static bool started;

			internal static void Start()
			{
				if (!started)
					DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
				started = true;
			}

			public void OnNext(DiagnosticListener l)
			{
				if (l.Name == "HttpHandlerDiagnosticListener")
					l.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut"));
			}

			public void OnNext(KeyValuePair<string, object> e)
			{
				if (e.Key.EndsWith(".Start"))
					Interlocked.Increment(ref InFlight);
				else if (e.Key.EndsWith(".Stop"))
					Interlocked.Decrement(ref InFlight);
			}

			public void OnCompleted() { }
			public void OnError(Exception error) { }
		}

		static int BusyWorkers()
		{
			int max, avail, io;
			ThreadPool.GetMaxThreads(out max, out io);
			ThreadPool.GetAvailableThreads(out avail, out io);
			return max - avail;
		}

		/// <summary>Waits until the UI queue has been empty for a while and background work has ended (or has run long enough).</summary>
		void Settle(int baseline, int quietMs = 250, int maxMs = 15000)
		{
			var sw = Stopwatch.StartNew();
			long quietSince = 0;
			while (sw.ElapsedMilliseconds < maxMs && !queue.IsAddingCompleted)
			{
				long t = sw.ElapsedMilliseconds;
				bool idle = Interlocked.Read(ref posted) == Interlocked.Read(ref done)
					&& (AsyncOps <= 0 || t > 6000)
					&& (HttpWatch.InFlight <= 0 || t > 10000)
					&& (BusyWorkers() <= baseline || t > 2000)
					&& ThreadPool.PendingWorkItemCount == 0;
				if (!idle)
					quietSince = t;
				else if (t - quietSince >= quietMs)
					return;
				Thread.Sleep(10);
			}
		}

		/// <summary>Runs an action on the UI thread and waits for it.</summary>
		void OnUi(Action action)
		{
			var ev = new ManualResetEventSlim();
			Post(() => { try { action(); } finally { ev.Set(); } });
			if (!ev.Wait(30000))
				Print("(the app is not responding: its UI thread is blocked)");
		}

		/// <summary>Adds a line to what the current command prints.</summary>
		internal void Print(string line)
		{
			lock (output)
				output.Append(line).Append('\n');
		}

		/// <summary>Ends the app: its activities and services are destroyed and the UI thread stops.</summary>
		public void Quit()
		{
			if (queue.IsAddingCompleted)
				return;
			OnUi(() =>
			{
				foreach (var a in Enumerable.Reverse(Stack.ToList()))
					Guard(() => a.MoveTo(-1));
				Stack.Clear();
				foreach (var s in services.Values.ToList())
					Guard(s.OnDestroy);
				services.Clear();
			});
			queue.CompleteAdding();
		}

		// ---- activities and services ----

		internal Activity Top { get { return Stack.LastOrDefault(); } }

		internal Activity NewActivity(Intent intent)
		{
			var a = (Activity)Activator.CreateInstance(intent.Component);
			a.Intent = intent;
			return a;
		}

		internal void StartActivity(Context from, Intent intent)
		{
			// An intent with no class is only printed here; Android would hand it to another app's
			// activity, such as a browser for ActionView, or throw ActivityNotFoundException when
			// no activity handles it.
			if (intent.Component == null)
			{
				Print("intent: " + intent);
				return;
			}
			// Android reports this as ActivityNotFoundException; here the type is
			// InvalidOperationException, with that name only in the message, so a catch for
			// Android's type does not see it.
			if (!typeof(Activity).IsAssignableFrom(intent.Component))
				throw new InvalidOperationException("ActivityNotFoundException: " + intent.Component.FullName + " is no activity");
			Post(() =>
			{
				var prev = Top;
				var act = NewActivity(intent);
				if (prev != null)
					prev.MoveTo(2);
				Stack.Add(act);
				act.MoveTo(3);
				if (prev == null || !Stack.Contains(prev))
					return;
				var attr = prev.GetType().GetCustomAttribute<ActivityAttribute>();
				if (attr != null && attr.NoHistory)
				{
					prev.finishing = true;
					Stack.Remove(prev);
					prev.MoveTo(-1);
				}
				else
					prev.MoveTo(1);
			});
		}

		internal void Finish(Activity a)
		{
			if (a.parent != null)
			{
				Finish(a.parent);
				return;
			}
			a.finishing = true;
			Post(() =>
			{
				int i = Stack.IndexOf(a);
				if (i < 0)
					return;
				Stack.RemoveAt(i);
				if (i == Stack.Count)
				{
					a.MoveTo(2);
					if (Top != null)
						Top.MoveTo(3);
				}
				a.MoveTo(-1);
				if (Stack.Count == 0)
					Print("(the app has no activity left)");
			});
		}

		readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
		int startId;

		internal void StartService(Intent intent)
		{
			Post(() =>
			{
				Service s;
				if (!services.TryGetValue(intent.Component, out s))
				{
					s = (Service)Activator.CreateInstance(intent.Component);
					services[intent.Component] = s;
					s.OnCreate();
				}
				// startId counts over all services of the device, where Android numbers each
				// service's starts on its own, and the value OnStartCommand returns is not used,
				// so no service is ever restarted.
				s.OnStartCommand(intent, 0, ++startId);
			});
		}

		internal void StopService(Service s)
		{
			Post(() =>
			{
				if (services.Remove(s.GetType()))
					s.OnDestroy();
			});
		}

		// ---- system services, preferences ----

		readonly Dictionary<string, Java.Lang.Object> systemServices = new Dictionary<string, Java.Lang.Object>();
		readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();

		internal Java.Lang.Object GetSystemService(string name)
		{
			lock (systemServices)
			{
				Java.Lang.Object s;
				if (!systemServices.TryGetValue(name, out s))
				{
					switch (name)
					{
						case Context.NotificationService: s = new NotificationManager(); break;
						case Context.PowerService: s = new Android.OS.PowerManager(); break;
						case Context.InputMethodService: s = new Android.Views.InputMethods.InputMethodManager(); break;
						case Context.LocationService: s = Create("Android.Locations.LocationManager"); break;
					}
					systemServices[name] = s;
				}
				return s;
			}
		}

		static Java.Lang.Object Create(string typeName)
		{
			var t = typeof(Device).Assembly.GetType(typeName);
			return t == null ? null : (Java.Lang.Object)Activator.CreateInstance(t, true);
		}

		internal ISharedPreferences GetPreferences(string name)
		{
			lock (preferences)
			{
				SharedPreferences p;
				if (!preferences.TryGetValue(name, out p))
					preferences[name] = p = new SharedPreferences(Path.Combine(DataDir, "shared_prefs", name + ".xml"));
				return p;
			}
		}

		// ---- resources ----

		Dictionary<string, Dictionary<string, int>> ids;
		Dictionary<string, Dictionary<int, string>> names;
		static readonly Dictionary<string, int> androidIds = new Dictionary<string, int>
		{
			{ "content", 0x01020002 }, { "empty", 0x01020004 }, { "list", 0x0102000a }, { "tabcontent", 0x01020011 }, { "tabhost", 0x01020012 }, { "tabs", 0x01020013 }
		};
		int nextId = 0x7f7f0000;

		void LoadIds()
		{
			if (ids != null)
				return;
			var byName = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);
			var byId = new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);
			foreach (var kind in resourceType == null ? new Type[0] : resourceType.GetNestedTypes())
			{
				var n = byName[kind.Name] = new Dictionary<string, int>();
				var i = byId[kind.Name] = new Dictionary<int, string>();
				foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
				{
					int v = (int)f.GetValue(null);
					n[f.Name] = v;
					if (!i.ContainsKey(v))
						i[v] = f.Name;
				}
			}
			names = byId;
			ids = byName;
		}

		static string Kind(string kind)
		{
			switch (kind.ToLowerInvariant())
			{
				case "anim": return "Animation";
				case "attr": return "Attribute";
				case "dimen": return "Dimension";
				case "bool": return "Boolean";
				default: return kind;
			}
		}

		/// <summary>The name of a resource id of a kind (Layout, Id, String, Drawable, Color, ...); null when unknown.</summary>
		internal string NameOf(string kind, int id)
		{
			lock (this)
			{
				LoadIds();
				Dictionary<int, string> m;
				string name;
				if (names.TryGetValue(Kind(kind), out m) && m.TryGetValue(id, out name))
					return name;
				return kind == "Id" ? androidIds.Where(kv => kv.Value == id).Select(kv => "android:" + kv.Key).FirstOrDefault() : null;
			}
		}

		/// <summary>The id of a resource by kind and name; 0 when there is none.</summary>
		internal int IdOf(string kind, string name)
		{
			lock (this)
			{
				LoadIds();
				Dictionary<string, int> m;
				int id;
				if (!ids.TryGetValue(Kind(kind), out m))
					return 0;
				if (m.TryGetValue(name, out id))
					return id;
				return m.Where(kv => string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)).Select(kv => kv.Value).FirstOrDefault();
			}
		}

		internal static int AndroidId(string name) { return androidIds[name]; }

		/// <summary>An id from a layout (@+id/x, @id/x, @android:id/x); one the app's Resource lacks gets a new number.</summary>
		internal int ResolveId(string value, out string name)
		{
			name = value.Substring(value.IndexOf('/') + 1);
			if (value.StartsWith("@android:id/"))
			{
				int a;
				// Only the six framework ids in androidIds are known; any other @android:id/ name
				// gives 0 here, where Android has an id for it.
				return androidIds.TryGetValue(name, out a) ? a : 0;
			}
			int id = IdOf("Id", name);
			if (id != 0)
				return id;
			lock (this)
			{
				if (!ids.ContainsKey("Id"))
				{
					ids["Id"] = new Dictionary<string, int>();
					names["Id"] = new Dictionary<int, string>();
				}
				// Ids missing from the Resource class are numbered at run time, the first as
				// 0x7f7f0001, and kept for the life of the device; Android assigns every @+id when
				// the app is built.
				ids["Id"][name] = ++nextId;
				names["Id"][nextId] = name;
				return nextId;
			}
		}

		readonly Dictionary<string, XElement> layouts = new Dictionary<string, XElement>();

		internal XElement Layout(string name)
		{
			lock (layouts)
			{
				XElement x;
				if (layouts.TryGetValue(name, out x))
					return x;
				string dir = Path.Combine(appDir, "Resources", "layout");
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) : null;
				if (file == null)
					throw new FileNotFoundException("Resources$NotFoundException: no layout file Resources/layout/" + name + ".axml");
				return layouts[name] = XDocument.Load(file).Root;
			}
		}

		readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>();

		/// <summary>The view class for a layout element: Android's widgets by simple name, or a class by full name.</summary>
		internal Type ViewType(string name, bool hasChildren)
		{
			lock (viewTypes)
			{
				Type t;
				if (viewTypes.TryGetValue(name, out t))
					return t;
				var ours = typeof(Device).Assembly;
				string last = name.Substring(name.LastIndexOf('.') + 1);
				t = app.GetType(name) ?? ours.GetType(name)
					?? new[] { "Android.Widget.", "Android.Views.", "Android.Webkit.", "Android.Gms.Ads." }.Select(ns => ours.GetType(ns + last)).FirstOrDefault(x => x != null);
				// Android's LayoutInflater throws an InflateException for a class it cannot find;
				// here a warning is logged and a FrameLayout (for an element with children) or a
				// plain View is inflated instead.
				if (t == null || !typeof(View).IsAssignableFrom(t))
				{
					Android.Util.Log.Warn("LayoutInflater", "no view class " + name + ", using a plain " + (hasChildren ? "FrameLayout" : "View"));
					t = hasChildren ? typeof(FrameLayout) : typeof(View);
				}
				return viewTypes[name] = t;
			}
		}

		// ---- what the screen shows besides views ----

		/// <summary>The HUD (AndHUD) over the screen; it goes when the activity that showed it is destroyed.</summary>
		internal class Hud
		{
			public Activity Owner;
			public string Status;
			public int Progress;
			public bool Success;
			public AndroidHUD.MaskType Mask;
			public Action Click, Cancel;
		}

		internal Hud hud;
		readonly List<string> toasts = new List<string>();
		readonly List<string> notes = new List<string>();
		readonly HashSet<string> wakeLocks = new HashSet<string>();

		internal void ShowHud(Hud h, TimeSpan? timeout)
		{
			hud = h;
			if (h != null && timeout.HasValue)
				PostDelayed(() => { if (hud == h) hud = null; }, (long)timeout.Value.TotalMilliseconds);
		}

		internal void AddToast(string text) { lock (toasts) toasts.Add(text); }

		internal void Notify(string tag, int id, Notification n)
		{
			lock (notes)
				notes.Add("notification " + (tag != null ? tag + "/" : "") + id + ": " + n);
		}

		internal void SetWakeLock(string tag, bool held)
		{
			lock (wakeLocks)
			{
				if (held)
					wakeLocks.Add(tag);
				else
					wakeLocks.Remove(tag);
			}
		}
	}
}
