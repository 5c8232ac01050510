// Stands in for Mono.Android's Android.App: activities (with the lifecycle the stand-in device drives),
// the application, services, dialogs, notifications and the manifest attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Views
{
	public partial class ContextThemeWrapper : ContextWrapper { }
}

namespace Android.App
{
	/// <summary>
	/// Only Ok is defined here; Android's Result also has Canceled (0) and FirstUser (1).
	/// </summary>
	public enum Result { Ok = -1 }

	public partial class Activity : ContextThemeWrapper
	{
		internal enum St { New, Created, Started, Resumed, Paused, Stopped, Destroyed }

		internal St state = St.New;
		internal bool finishing;
		internal Activity parent;
		internal readonly FrameLayout decor;
		Window window;

		public Activity()
		{
			decor = new FrameLayout(this);
			decor.Owner = this;
		}

		public Intent Intent { get; set; }
		public Activity Parent { get { return parent; } }
		public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
		public Window Window { get { return window ?? (window = new Window()); } }
		public LayoutInflater LayoutInflater { get { return LayoutInflater.From(this); } }

		public View CurrentFocus
		{
			get
			{
				View f = Device.Current.Focus;
				return f != null && f.IsInside(decor) ? f : null;
			}
		}

		public View FindViewById(int id) { return decor.FindViewById(id); }
		public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

		public void SetContentView(int layoutResID)
		{
			decor.RemoveAllViews();
			LayoutInflater.Inflate(layoutResID, decor, true);
		}

		public void RunOnUiThread(Action action) { Device.Current.RunOnUiThread(action); }
		public void Finish() { Device.Current.Finish(this); }

		/// <summary>
		/// These callbacks do nothing, and nothing checks that an override calls the base method;
		/// Android throws SuperNotCalledException when OnCreate, OnStart, OnResume, OnPause,
		/// OnStop, OnRestart or OnDestroy skips it.
		/// </summary>
		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public virtual void OnBackPressed() { Finish(); }
		public virtual bool OnCreateOptionsMenu(IMenu menu) { return true; }
		public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

		static int Level(St s)
		{
			switch (s)
			{
				case St.Created: case St.Stopped: return 1;
				case St.Started: case St.Paused: return 2;
				case St.Resumed: return 3;
				case St.Destroyed: return -1;
				default: return 0;
			}
		}

		internal int LevelNow { get { return Level(state); } }

		/// <summary>Moves through Android's lifecycle to a level: 3 resumed, 2 paused/started, 1 stopped/created, -1 destroyed.</summary>
		internal void MoveTo(int level)
		{
			while (Level(state) < level && state != St.Destroyed && !(finishing && state != St.New))
			{
				switch (state)
				{
					case St.New: state = St.Created; OnCreate(null); Dispatch(1); break;
					case St.Stopped: OnRestart(); state = St.Created; break;
					case St.Created: state = St.Started; OnStart(); Dispatch(2); break;
					default: state = St.Resumed; OnResume(); Dispatch(3); break;
				}
			}
			while (Level(state) > level)
			{
				switch (state)
				{
					case St.Resumed: state = St.Paused; Dispatch(2); OnPause(); break;
					case St.Paused: case St.Started: state = St.Stopped; Dispatch(1); OnStop(); break;
					case St.New: state = St.Destroyed; break;
					default: state = St.Destroyed; Dispatch(-1); OnDestroy(); if (Device.Current.hud != null && Device.Current.hud.Owner == this) Device.Current.hud = null; break;
				}
			}
		}

		/// <summary>Hands a lifecycle level on to what the activity holds (fragments, tab activities).</summary>
		internal virtual void Dispatch(int level) { }

		internal virtual IEnumerable<Activity> MenuOwners() { yield return this; }
		internal virtual Activity BackTarget { get { return this; } }
		internal bool PerformCreateOptionsMenu(IMenu menu) { return OnCreateOptionsMenu(menu); }
	}

	/// <summary>Holds one embedded activity per tab; the current one follows this activity's lifecycle.</summary>
	public partial class ActivityGroup : Activity
	{
		internal readonly Dictionary<string, Activity> children = new Dictionary<string, Activity>();
		internal Activity current;

		public LocalActivityManager LocalActivityManager { get { return new LocalActivityManager(this); } }

		internal void ShowChild(string tag, Intent intent, ViewGroup frame)
		{
			if (current != null)
			{
				current.MoveTo(Math.Min(current.LevelNow, 2));
				frame.RemoveView(current.decor);
			}
			Activity child;
			if (!children.TryGetValue(tag, out child))
			{
				child = Device.Current.NewActivity(intent);
				child.parent = this;
				children[tag] = child;
			}
			current = child;
			frame.AddView(child.decor);
			child.MoveTo(Math.Max(Math.Min(LevelNow, 3), 2));
		}

		internal override void Dispatch(int level)
		{
			if (level >= 2 && current != null)
				current.MoveTo(level);
			else if (level < 2 && state != St.Created)
				foreach (var c in children.Values)
					c.MoveTo(level);
		}

		internal override IEnumerable<Activity> MenuOwners()
		{
			if (current != null)
				yield return current;
			yield return this;
		}

		internal override Activity BackTarget { get { return current != null ? current.BackTarget : this; } }
	}

	/// <summary>Pauses and resumes the group's current activity.</summary>
	public partial class LocalActivityManager
	{
		readonly ActivityGroup group;

		internal LocalActivityManager(ActivityGroup group) { this.group = group; }

		public void DispatchPause(bool finishing) { if (group.current != null) group.current.MoveTo(2); }
		public void DispatchResume() { if (group.current != null) group.current.MoveTo(Math.Min(group.LevelNow, 3)); }
	}

	public partial class TabActivity : ActivityGroup
	{
		public TabHost TabHost { get { return (TabHost)FindViewById(Device.AndroidId("tabhost")); } }
		public TabWidget TabWidget { get { return TabHost.TabWidget; } }
	}

	public partial class Application : ContextWrapper
	{
		public Application() { }
		public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

		public static Context Context { get { return Device.Current == null ? null : Device.Current.Application; } }
		public virtual void OnCreate() { }
	}

	/// <summary>
	/// Only Sticky exists here; Android also has StickyCompatibility (0), NotSticky (2) and
	/// RedeliverIntent (3).
	/// </summary>
	public enum StartCommandResult { Sticky = 1 }

	/// <summary>
	/// No flags are defined here, while Android has Redelivery and Retry.
	/// </summary>
	[Flags]
	public enum StartCommandFlags { }

	public partial class Service : ContextWrapper
	{
		public virtual void OnCreate() { }
		public virtual void OnStart(Intent intent, int startId) { }
		public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			OnStart(intent, startId);
			return StartCommandResult.Sticky;
		}
		public virtual void OnDestroy() { }
		public void StopSelf() { Device.Current.StopService(this); }
	}

	/// <summary>Handles each start on a worker thread, one after the other.</summary>
	public abstract partial class IntentService : Service
	{
		Task worker = Task.CompletedTask;
		readonly object sync = new object();

		protected IntentService() { }
		/// <summary>
		/// The name is dropped here; Android uses it to name the worker thread.
		/// </summary>
		protected IntentService(string name) { }

		/// <summary>
		/// Intents run one after another on chained tasks, but the service is not stopped once they
		/// are handled, unlike Android's IntentService, which calls StopSelf with the start id
		/// after each intent.
		/// </summary>
		public override void OnStart(Intent intent, int startId)
		{
			lock (sync)
				worker = worker.ContinueWith(t => Device.Current.Guard(() => OnHandleIntent(intent)), TaskScheduler.Default);
		}

		protected abstract void OnHandleIntent(Intent intent);
	}

	public enum PopBackStackFlags { Inclusive = 1 }

	public partial class Dialog : Java.Lang.Object
	{
		internal bool cancelable = true;

		internal Dialog(Context context) { }

		public bool IsShowing { get; private set; }

		public void Show()
		{
			Device.Current.CheckUiThread("Can't create handler inside thread that has not called Looper.prepare()");
			if (IsShowing)
				return;
			IsShowing = true;
			Device.Current.Dialogs.Add(this);
		}

		/// <summary>
		/// Hide removes the dialog the same way Dismiss does; in Android, Hide only hides the
		/// window, and a later Show brings the same dialog back.
		/// </summary>
		public void Hide() { Dismiss(); }

		internal void Dismiss()
		{
			Device.Current.RunOnUiThread(() =>
			{
				IsShowing = false;
				Device.Current.Dialogs.Remove(this);
			});
		}

		/// <summary>The dialog's lines on the screen printout.</summary>
		internal virtual IEnumerable<string> Describe() { yield return "dialog"; }

		/// <summary>Presses a button or an item by its text; false when there is none.</summary>
		internal virtual bool Press(string text) { return false; }
	}

	public partial class AlertDialog : Dialog
	{
		public const int ThemeHoloLight = 3;

		internal string title, message;
		internal readonly string[] buttons = new string[3];
		internal readonly EventHandler<DialogClickEventArgs>[] handlers = new EventHandler<DialogClickEventArgs>[3];
		internal string[] items;
		internal bool[] checkedItems;
		internal EventHandler<DialogMultiChoiceClickEventArgs> multiHandler;

		internal AlertDialog(Context context) : base(context) { }

		public void SetMessage(string message) { this.message = message; }

		static readonly string[] buttonNames = { "positive", "negative", "neutral" };

		internal override IEnumerable<string> Describe()
		{
			yield return "dialog" + (title != null ? " \"" + title + "\"" : "") + (cancelable ? "" : " (not cancelable)");
			if (message != null)
				yield return "  message: " + message.Replace("\n", "\n           ");
			for (int i = 0; items != null && i < items.Length; i++)
				yield return "  item " + i + (checkedItems[i] ? " [x] " : " [ ] ") + "\"" + items[i] + "\"";
			for (int i = 0; i < 3; i++)
				if (buttons[i] != null)
					yield return "  button \"" + buttons[i] + "\" (" + buttonNames[i] + ")";
		}

		internal override bool Press(string text)
		{
			for (int i = 0; i < 3; i++)
			{
				if (buttons[i] != null && string.Equals(buttons[i], text, StringComparison.OrdinalIgnoreCase))
				{
					Dismiss();
					handlers[i]?.Invoke(this, new DialogClickEventArgs());
					return true;
				}
			}
			int n = items == null ? -1 : Array.FindIndex(items, s => string.Equals(s, text, StringComparison.OrdinalIgnoreCase));
			if (n < 0 && items != null && int.TryParse(text, out n) && (n < 0 || n >= items.Length))
				n = -1;
			if (n < 0)
				return false;
			checkedItems[n] = !checkedItems[n];
			multiHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs());
			return true;
		}

		public partial class Builder : Java.Lang.Object
		{
			readonly Context context;
			readonly AlertDialog d;

			public Builder(Context context) : this(context, 0) { }
			/// <summary>
			/// The theme is ignored here; Android builds the dialog with it.
			/// </summary>
			public Builder(Context context, int theme) { this.context = context; d = new AlertDialog(context); }

			public Builder SetTitle(string title) { d.title = title; return this; }
			public Builder SetTitle(int titleId) { return SetTitle(context.GetString(titleId)); }
			public Builder SetMessage(string message) { d.message = message; return this; }
			public Builder SetMessage(int messageId) { return SetMessage(context.GetString(messageId)); }
			public Builder SetCancelable(bool cancelable) { d.cancelable = cancelable; return this; }
			Builder Button(int i, string text, EventHandler<DialogClickEventArgs> handler) { d.buttons[i] = text; d.handlers[i] = handler; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { return Button(0, text, handler); }
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { return Button(1, text, handler); }
			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { return Button(2, text, handler); }

			public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler)
			{
				d.items = items;
				d.checkedItems = checkedItems ?? new bool[items.Length];
				d.multiHandler = handler;
				return this;
			}

			/// <summary>Each Show makes and shows a new dialog.</summary>
			public AlertDialog Show()
			{
				var dialog = (AlertDialog)d.MemberwiseClone();
				dialog.Show();
				return dialog;
			}
		}
	}

	public partial class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) : base(context) { }

		internal override IEnumerable<string> Describe() { yield return "progress dialog: " + message; }
	}

	public partial class Notification : Java.Lang.Object
	{
		internal string Title, Text, BigText, Sound;
		internal int Defaults, Icon;
		internal PendingIntent ContentIntent;

		internal Notification Copy() { return (Notification)MemberwiseClone(); }

		public override string ToString()
		{
			var parts = new List<string>();
			if (Icon != 0)
				parts.Add("icon " + Device.Current.NameOf("Drawable", Icon));
			if (BigText != null && BigText != Text)
				parts.Add("big text \"" + BigText + "\"");
			if (Sound != null)
				parts.Add("sound " + Sound);
			if ((Defaults & (int)NotificationDefaults.Sound) != 0)
				parts.Add("default sound");
			if ((Defaults & (int)NotificationDefaults.Vibrate) != 0)
				parts.Add("vibrate");
			if (ContentIntent != null)
				parts.Add("opens " + ContentIntent.Intent);
			return "\"" + Title + "\" \"" + Text + "\"" + (parts.Count > 0 ? " (" + string.Join(", ", parts) + ")" : "");
		}
	}

	/// <summary>
	/// Android also has Lights (4) and All (-1); they are missing here.
	/// </summary>
	[Flags]
	public enum NotificationDefaults { Sound = 1, Vibrate = 2 }

	public partial class NotificationManager : Java.Lang.Object
	{
		internal NotificationManager() { }
		public void Notify(int id, Notification notification) { Notify(null, id, notification); }
		public void Notify(string tag, int id, Notification notification) { Device.Current.Notify(tag, id, notification); }
	}

	/// <summary>
	/// No flags are defined here, unlike Android's PendingIntentFlags, which has UpdateCurrent and
	/// OneShot among others.
	/// </summary>
	[Flags]
	public enum PendingIntentFlags { }

	public sealed partial class PendingIntent : Java.Lang.Object
	{
		internal Intent Intent;
		PendingIntent(Intent intent) { Intent = intent; }
		/// <summary>
		/// Each call makes a new PendingIntent that keeps only the intent, with the request code
		/// and flags ignored; Android uses both to match, reuse or update an existing pending
		/// intent.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent(intent); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public string Theme { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ApplicationAttribute : Attribute
	{
		public bool Debuggable { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ServiceAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed partial class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { }
		public string[] Categories { get; set; }
	}
}
