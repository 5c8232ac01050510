// Stands in for the Xamarin.Android.Support.v4 fragments and NotificationCompat (Android.Support.V4.App):
// fragment transactions, back stack and the fragment lifecycle, driven by the activity's lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using View = global::Android.Views.View;

namespace Android.Support.V4.App
{
	public partial class Fragment : Java.Lang.Object
	{
		internal int level, containerId;
		internal string tag;
		internal FragmentManager manager;
		FragmentActivity activity;
		View view;
		Dictionary<int, object> savedViewState;

		public Fragment() { }

		public FragmentActivity Activity { get { return activity; } }
		public FragmentManager FragmentManager { get { return manager; } }
		/// <summary>
		/// Always false here; the real property is true for a fragment inflated from a layout's
		/// fragment tag.
		/// </summary>
		public bool IsInLayout { get { return false; } }
		public View View { get { return view; } }

		FragmentActivity Attached
		{
			get
			{
				if (activity == null)
					throw new InvalidOperationException("IllegalStateException: Fragment " + GetType().Name + " not attached to Activity");
				return activity;
			}
		}

		public Android.Content.Res.Resources Resources { get { return Attached.Resources; } }
		public string GetString(int resId) { return Attached.GetString(resId); }
		public void StartActivity(Intent intent) { Attached.StartActivity(intent); }

		public virtual void OnAttach(Android.App.Activity activity) { }
		public virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }
		public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated(Bundle savedInstanceState) { }
		public virtual void OnStart() { }
		public virtual void OnResume() { }
		public virtual void OnPause() { }
		public virtual void OnStop() { }
		public virtual void OnDestroyView() { }
		public virtual void OnDestroy() { }
		public virtual void OnDetach() { }
		public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

		/// <summary>Moves through the lifecycle: 0 detached, 1 created, 2 view and activity created, 3 started, 4 resumed.</summary>
		internal void MoveTo(int target)
		{
			while (level < target)
			{
				switch (level)
				{
					case 0:
						activity = manager.activity;
						level = 1;
						OnAttach(activity);
						// Every lifecycle call here gets a null bundle, even after the activity is
						// recreated; the real manager passes the saved instance state.
						OnCreate(null);
						break;
					case 1:
						level = 2;
						ViewGroup container = null;
						if (containerId != 0)
						{
							container = activity.FindViewById(containerId) as ViewGroup;
							if (container == null)
								throw new InvalidOperationException("IllegalArgumentException: No view found for id 0x" + containerId.ToString("x") + " (" + Device.Current.NameOf("Id", containerId) + ") for fragment " + GetType().Name);
						}
						view = OnCreateView(activity.LayoutInflater, container, null);
						if (view != null)
						{
							if (container != null)
								container.AddView(view);
							OnViewCreated(view, null);
						}
						OnActivityCreated(null);
						if (view != null && savedViewState != null)
							RestoreState(view, savedViewState);
						savedViewState = null;
						break;
					case 2: level = 3; OnStart(); break;
					default: level = 4; OnResume(); break;
				}
			}
			while (level > target)
			{
				switch (level)
				{
					case 4: level = 3; OnPause(); break;
					case 3: level = 2; OnStop(); break;
					case 2:
						level = 1;
						if (view != null)
							SaveState(view, savedViewState = new Dictionary<int, object>());
						OnDestroyView();
						if (view != null && view.parent != null)
							view.parent.RemoveView(view);
						view = null;
						break;
					default:
						level = 0;
						OnDestroy();
						OnDetach();
						activity = null;
						break;
				}
			}
		}

		/// <summary>Android keeps the text of edit fields and the checks of check boxes that have an id while a fragment's view is gone.</summary>
		static void SaveState(View v, Dictionary<int, object> state)
		{
			// Only the text of edit fields and the checks of compound buttons are kept, and
			// children of adapter views are skipped; real Android saves the state of any view with
			// an id that has state to save.
			if (v.Id != 0 && v is Android.Widget.EditText)
				state[v.Id] = ((Android.Widget.EditText)v).Text;
			else if (v.Id != 0 && v is Android.Widget.CompoundButton)
				state[v.Id] = ((Android.Widget.CompoundButton)v).Checked;
			if (v is ViewGroup && !(v is Android.Widget.AdapterView))
				foreach (var c in ((ViewGroup)v).children)
					SaveState(c, state);
		}

		static void RestoreState(View v, Dictionary<int, object> state)
		{
			object o;
			if (v.Id != 0 && state.TryGetValue(v.Id, out o))
			{
				if (v is Android.Widget.EditText && o is string)
					((Android.Widget.EditText)v).Text = (string)o;
				else if (v is Android.Widget.CompoundButton && o is bool)
					((Android.Widget.CompoundButton)v).Checked = (bool)o;
			}
			if (v is ViewGroup && !(v is Android.Widget.AdapterView))
				foreach (var c in ((ViewGroup)v).children.ToList())
					RestoreState(c, state);
		}
	}

	public partial class FragmentActivity : Android.App.Activity
	{
		FragmentManager fm;

		public FragmentManager SupportFragmentManager { get { return fm ?? (fm = new FragmentManager(this)); } }

		public override void OnBackPressed()
		{
			if (!SupportFragmentManager.PopBackStackImmediate())
				Finish();
		}

		internal override void Dispatch(int level)
		{
			if (level >= 2)
				SupportFragmentManager.ExecPending();
			SupportFragmentManager.MoveAll();
		}
	}

	public partial class FragmentManager : Java.Lang.Object
	{
		public const int PopBackStackInclusive = 1;

		internal readonly FragmentActivity activity;
		internal readonly List<Fragment> added = new List<Fragment>();
		internal readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>();
		readonly List<Action> pending = new List<Action>();

		internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

		public event EventHandler BackStackChanged;

		/// <summary>The fragments' level for the activity's state.</summary>
		internal int Level
		{
			get
			{
				int a = activity.LevelNow;
				return a <= 0 ? 0 : a + 1;
			}
		}

		internal void MoveAll()
		{
			int l = Level;
			foreach (var f in added.ToArray())
				f.MoveTo(l);
		}

		public FragmentTransaction BeginTransaction() { return new FragmentTransaction(this); }

		IEnumerable<Fragment> Active { get { return added.AsEnumerable().Reverse().Concat(backStack.SelectMany(t => t.Fragments)); } }

		public Fragment FindFragmentById(int id) { return Active.FirstOrDefault(f => f.containerId == id); }
		public Fragment FindFragmentByTag(string tag) { return tag == null ? null : Active.FirstOrDefault(f => f.tag == tag); }

		public void PopBackStack() { Enqueue(() => Pop(null, 0)); }
		public void PopBackStack(string name, int flags) { Enqueue(() => Pop(name, flags)); }
		public bool PopBackStackImmediate() { return PopBackStackImmediate(null, 0); }

		public bool PopBackStackImmediate(string name, int flags)
		{
			ExecPending();
			return Pop(name, flags);
		}

		internal void Enqueue(Action action)
		{
			lock (pending)
				pending.Add(action);
			Device.Current.Post(ExecPending);
		}

		internal void ExecPending()
		{
			while (activity.LevelNow > 0)
			{
				Action a;
				lock (pending)
				{
					if (pending.Count == 0)
						return;
					a = pending[0];
					pending.RemoveAt(0);
				}
				a();
			}
		}

		internal void Add(Fragment f, int container, string tag)
		{
			if (added.Contains(f))
				throw new InvalidOperationException("IllegalStateException: Fragment already added: " + f.GetType().Name);
			f.manager = this;
			f.containerId = container;
			if (tag != null)
				f.tag = tag;
			added.Add(f);
			f.MoveTo(Level);
		}

		internal void Remove(Fragment f, bool keep)
		{
			added.Remove(f);
			f.MoveTo(keep ? Math.Min(1, f.level) : 0);
		}

		internal void Changed() { BackStackChanged?.Invoke(this, EventArgs.Empty); }

		bool Pop(string name, int flags)
		{
			int index;
			bool inclusive = (flags & PopBackStackInclusive) != 0;
			if (name == null)
				index = inclusive ? 0 : backStack.Count - 1;
			else
			{
				index = backStack.FindLastIndex(t => t.name == name);
				if (index < 0)
					return false;
				if (inclusive)
					while (index > 0 && backStack[index - 1].name == name)
						index--;
				else
					index++;
			}
			if (index < 0 || index >= backStack.Count)
				return false;
			for (int i = backStack.Count - 1; i >= index; i--)
			{
				var t = backStack[i];
				backStack.RemoveAt(i);
				t.Undo();
			}
			Changed();
			return true;
		}
	}

	public partial class FragmentTransaction : Java.Lang.Object
	{
		class Op
		{
			public char Cmd;
			public int Container;
			public Fragment Fragment;
			public string Tag;
			public readonly List<Fragment> Removed = new List<Fragment>();
		}

		readonly FragmentManager fm;
		readonly List<Op> ops = new List<Op>();
		internal string name;
		bool toBackStack, committed;

		internal FragmentTransaction(FragmentManager fm) { this.fm = fm; }

		internal IEnumerable<Fragment> Fragments { get { return ops.SelectMany(o => o.Removed.Concat(new[] { o.Fragment })); } }

		FragmentTransaction Do(char cmd, int container, Fragment f, string tag)
		{
			ops.Add(new Op { Cmd = cmd, Container = container, Fragment = f, Tag = tag });
			return this;
		}

		public FragmentTransaction Add(int containerViewId, Fragment fragment) { return Do('a', containerViewId, fragment, null); }
		public FragmentTransaction Replace(int containerViewId, Fragment fragment) { return Do('r', containerViewId, fragment, null); }
		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) { return Do('r', containerViewId, fragment, tag); }
		public FragmentTransaction Remove(Fragment fragment) { return Do('d', 0, fragment, null); }
		/// <summary>
		/// Animations are ignored; the real transaction stores them and plays them on enter, exit
		/// and pop.
		/// </summary>
		public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) { return this; }

		public FragmentTransaction AddToBackStack(string name)
		{
			toBackStack = true;
			this.name = name;
			return this;
		}

		public int Commit()
		{
			if (committed)
				throw new InvalidOperationException("IllegalStateException: commit already called");
			committed = true;
			fm.Enqueue(Run);
			return toBackStack ? fm.backStack.Count : -1;
		}

		void Run()
		{
			foreach (var op in ops)
			{
				if (op.Cmd == 'd')
				{
					fm.Remove(op.Fragment, toBackStack);
					continue;
				}
				if (op.Cmd == 'r')
				{
					foreach (var g in fm.added.Where(g => g.containerId == op.Container && g != op.Fragment).ToList())
					{
						op.Removed.Add(g);
						fm.Remove(g, toBackStack);
					}
				}
				fm.Add(op.Fragment, op.Container, op.Tag);
			}
			if (toBackStack)
			{
				fm.backStack.Add(this);
				fm.Changed();
			}
		}

		internal void Undo()
		{
			foreach (var op in Enumerable.Reverse(ops))
			{
				if (op.Cmd == 'd')
				{
					fm.Add(op.Fragment, op.Fragment.containerId, null);
					continue;
				}
				fm.Remove(op.Fragment, false);
				foreach (var g in op.Removed)
					fm.Add(g, g.containerId, null);
			}
		}
	}

	public partial class NotificationCompat : Java.Lang.Object
	{
		public partial class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification();

			public Builder(Context context) { }

			public Builder SetContentTitle(string title) { n.Title = title; return this; }
			public Builder SetContentText(string text) { n.Text = text; return this; }
			public Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
			/// <summary>
			/// Ignored here; the real builder sets the flag that dismisses the notification when it
			/// is tapped.
			/// </summary>
			public Builder SetAutoCancel(bool autoCancel) { return this; }
			public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
			public Builder SetDefaults(int defaults) { n.Defaults = defaults; return this; }
			public Builder SetSound(Android.Net.Uri sound) { n.Sound = sound == null ? null : sound.ToString(); return this; }
			/// <summary>
			/// Only a BigTextStyle's text is kept; any other style is dropped, where the real
			/// builder applies it.
			/// </summary>
			public Builder SetStyle(Style style) { n.BigText = style is BigTextStyle ? ((BigTextStyle)style).text : null; return this; }
			public Notification Build() { return n.Copy(); }
		}

		public abstract partial class Style : Java.Lang.Object { }

		public partial class BigTextStyle : Style
		{
			internal string text;
			public BigTextStyle() { }
			public BigTextStyle BigText(string cs) { text = cs; return this; }
		}
	}
}
