// Stands in for Mono.Android's Android.Views and Android.Views.InputMethods: the view tree (state kept,
// nothing drawn), layout inflation from the app's Resources/layout files, window, menus and keyboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Widget;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	[Flags]
	public enum SoftInput { AdjustResize = 16, AdjustNothing = 48 }

	public enum Keycode { Back = 4, Enter = 66 }

	public enum KeyEventActions { Down = 0, Up = 1 }

	public partial class KeyEvent : Java.Lang.Object
	{
		internal KeyEvent(KeyEventActions action) { Action = action; }
		public KeyEventActions Action { get; private set; }
	}

	[Flags]
	public enum MotionEventActions { Move = 2 }

	public sealed partial class MotionEvent : Java.Lang.Object
	{
		internal MotionEvent(MotionEventActions action) { Action = action; }
		public MotionEventActions Action { get; private set; }
	}

	public partial class View : Java.Lang.Object
	{
		internal ViewGroup parent;
		internal string IdName, background;
		internal Activity Owner;
		ViewStates visibility;
		bool enabled = true;

		public View(Context context) { Context = context; }

		public Context Context { get; private set; }
		internal int Id;
		public bool Focusable { get; set; }
		public bool Clickable { get; set; }
		public bool DuplicateParentStateEnabled { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public Android.Content.Res.Resources Resources { get { return Context.Resources; } }
		internal bool IsFocused { get { return Device.Current.Focus == this; } }

		public ViewStates Visibility
		{
			get { return visibility; }
			set { Check(); visibility = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { Check(); enabled = value; }
		}

		/// <summary>A token while the view is in an activity's window.</summary>
		public Android.OS.IBinder WindowToken { get { return Window != null ? Device.Current.WindowToken : null; } }

		public event EventHandler Click;
		public event EventHandler<KeyEventArgs> KeyPress;

		/// <summary>Android refuses changes to a shown view from another thread than the UI thread.</summary>
		internal void Check()
		{
			if (Window != null)
				Device.Current.CheckUiThread("CalledFromWrongThreadException: Only the original thread that created a view hierarchy can touch its views.");
		}

		internal bool HasClick { get { return Click != null; } }
		internal bool HasKeyPress { get { return KeyPress != null; } }

		internal virtual bool PerformClick()
		{
			if (Click == null)
				return false;
			Click(this, EventArgs.Empty);
			return true;
		}

		internal bool DispatchKey(KeyEventActions action, Keycode code)
		{
			if (KeyPress == null)
				return false;
			var e = new KeyEventArgs(true, code, new KeyEvent(action));
			KeyPress(this, e);
			return e.Handled;
		}

		public bool RequestFocus()
		{
			if (!Focusable || !IsShown)
				return false;
			Device.Current.Focus = this;
			return true;
		}

		public View FindViewById(int id) { return Find(id); }
		public T FindViewById<T>(int id) where T : View { return (T)Find(id); }

		internal virtual View Find(int id) { return Id == id ? this : null; }

		public static View Inflate(Context context, int resource, ViewGroup root)
		{
			return LayoutInflater.From(context).Inflate(resource, root);
		}

		public void SetBackgroundColor(Android.Graphics.Color color) { background = color.ToString(); }
		public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable background) { this.background = background == null ? null : background.ToString(); }
		public void SetBackgroundResource(int resid) { background = resid == 0 ? null : Device.Current.NameOf("Drawable", resid) ?? Device.Current.NameOf("Color", resid); }

		/// <summary>The activity whose window holds this view (null while detached).</summary>
		internal Activity Window
		{
			get
			{
				View v = this;
				while (v.parent != null)
					v = v.parent;
				return v.Owner;
			}
		}

		internal bool IsInside(View root)
		{
			for (View v = this; v != null; v = v.parent)
				if (v == root)
					return true;
			return false;
		}

		/// <summary>Visible itself and all its parents, and in a window.</summary>
		internal bool IsShown
		{
			get
			{
				View v = this;
				for (; v.parent != null; v = v.parent)
					if (v.visibility != ViewStates.Visible)
						return false;
				return v.visibility == ViewStates.Visible && v.Owner != null;
			}
		}

		/// <summary>The view's state as the screen printout shows it (after its id and type).</summary>
		internal virtual string Describe()
		{
			var s = new List<string>();
			if (!enabled)
				s.Add("disabled");
			if (IsFocused)
				s.Add("focused");
			if (background != null)
				s.Add("bg=" + background);
			return string.Join(" ", s);
		}

		public partial class KeyEventArgs : EventArgs
		{
			internal KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
			public bool Handled { get; set; }
			public Keycode KeyCode { get; private set; }
			public KeyEvent Event { get; private set; }
		}

		public partial interface IOnTouchListener
		{
			bool OnTouch(View v, MotionEvent e);
		}
	}

	public abstract partial class ViewGroup : View
	{
		internal readonly List<View> children = new List<View>();

		protected ViewGroup(Context context) : base(context) { }

		public void AddView(View child)
		{
			Check();
			if (child.parent != null)
				throw new InvalidOperationException("IllegalStateException: The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.parent = this;
			children.Add(child);
		}

		public void RemoveView(View view)
		{
			Check();
			if (children.Remove(view))
			{
				view.parent = null;
				if (Device.Current.Focus != null && Device.Current.Focus.IsInside(view))
					Device.Current.Focus = null;
			}
		}

		internal void RemoveAllViews()
		{
			foreach (var c in children.ToArray())
				RemoveView(c);
		}

		internal override View Find(int id)
		{
			if (Id == id)
				return this;
			foreach (var c in children)
			{
				var v = c.Find(id);
				if (v != null)
					return v;
			}
			return null;
		}

		/// <summary>Layout parameters for a child, as the parent kind makes them.</summary>
		internal virtual LayoutParams NewLayoutParams(int width, int height) { return new MarginLayoutParams(width, height); }

		public partial class LayoutParams : Java.Lang.Object
		{
			internal readonly int Width, Height;
			internal LayoutParams(int width, int height) { Width = width; Height = height; }
		}

		public partial class MarginLayoutParams : LayoutParams
		{
			internal MarginLayoutParams(int width, int height) : base(width, height) { }
			public int TopMargin { get; set; }
			public int BottomMargin { get; set; }
		}
	}

	public partial class Window : Java.Lang.Object
	{
		internal SoftInput SoftInputMode;
		internal string Background;
		public void SetSoftInputMode(SoftInput mode) { SoftInputMode = mode; }
		public void SetBackgroundDrawableResource(int resId) { Background = Device.Current.NameOf("Drawable", resId); }
	}

	public partial interface IMenuItem { }

	public partial interface IMenu
	{
		ISubMenu AddSubMenu(string title);
	}

	public partial interface ISubMenu : IMenu { }

	/// <summary>An options menu; a sub menu is itself the item shown for it.</summary>
	internal class Menu : Java.Lang.Object, ISubMenu, IMenuItem
	{
		internal readonly string Title;
		internal readonly List<Tuple<Activity, Menu>> Items = new List<Tuple<Activity, Menu>>();
		internal Activity Adder;

		public Menu(string title) { Title = title; }

		public ISubMenu AddSubMenu(string title)
		{
			var m = new Menu(title);
			Items.Add(Tuple.Create(Adder, m));
			return m;
		}

		public override string ToString() { return Title; }
	}

	public partial class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		readonly Context context;

		LayoutInflater(Context context) { this.context = context; }

		public static LayoutInflater From(Context context) { return new LayoutInflater(context); }

		public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var d = Device.Current;
			string name = d.NameOf("Layout", resource);
			if (name == null)
				throw new KeyNotFoundException("Resources$NotFoundException: Layout resource ID #0x" + resource.ToString("x"));
			XElement x = d.Layout(name);
			if (x.Name.LocalName == "merge")
			{
				if (root == null || !attachToRoot)
					throw new InvalidOperationException("InflateException: <merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				AddChildren(x, root);
				return root;
			}
			View v = Create(x, root);
			if (attachToRoot && root != null)
			{
				root.AddView(v);
				return root;
			}
			return v;
		}

		void AddChildren(XElement x, ViewGroup parent)
		{
			foreach (var e in x.Elements())
				parent.AddView(Create(e, parent));
		}

		/// <summary>
		/// Any size other than px is multiplied by a fixed factor of 2, so "8dp" and "8sp" both
		/// give 16. Android instead scales by the device's display density, and sp also by the font
		/// scale. A value that doesn't start with a number gives 0.
		/// </summary>
		static int Size(string s)
		{
			if (s == null || s == "wrap_content")
				return -2;
			if (s == "match_parent" || s == "fill_parent")
				return -1;
			string n = new string(s.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
			float f;
			float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
			return (int)(s.EndsWith("px") ? f : f * 2);
		}

		View Create(XElement x, ViewGroup parent)
		{
			var d = Device.Current;
			Type t = d.ViewType(x.Name.LocalName == "view" ? (string)x.Attribute("class") : x.Name.LocalName, x.HasElements);
			// Only a constructor taking just a Context is looked up, whereas Android's inflater
			// calls the (Context, AttributeSet) constructor. Here the XML attributes are applied
			// afterwards by setting the view's fields below.
			var ctor = t.GetConstructor(new[] { typeof(Context) });
			if (ctor == null)
				throw new InvalidOperationException("InflateException: " + t.FullName + " has no (Context) constructor");
			var v = (View)ctor.Invoke(new object[] { context });
			string a;
			Func<string, string> attr = n => (string)x.Attribute(android + n);
			var lp = (parent != null ? parent.NewLayoutParams(Size(attr("layout_width")), Size(attr("layout_height"))) : new ViewGroup.MarginLayoutParams(Size(attr("layout_width")), Size(attr("layout_height"))));
			var mp = lp as ViewGroup.MarginLayoutParams;
			if (mp != null)
			{
				int m = Size(attr("layout_margin") ?? "0");
				mp.TopMargin = attr("layout_marginTop") != null ? Size(attr("layout_marginTop")) : m;
				mp.BottomMargin = attr("layout_marginBottom") != null ? Size(attr("layout_marginBottom")) : m;
			}
			v.LayoutParameters = lp;
			if ((a = attr("id")) != null)
			{
				string idName;
				v.Id = d.ResolveId(a, out idName);
				v.IdName = idName;
			}
			if ((a = attr("visibility")) != null)
				v.Visibility = a == "gone" ? ViewStates.Gone : a == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if (attr("enabled") == "false")
				v.Enabled = false;
			if ((a = attr("focusable")) != null)
				v.Focusable = a == "true";
			if ((a = attr("clickable")) != null)
				v.Clickable = a == "true";
			if ((a = attr("background")) != null)
				v.background = a.Substring(a.IndexOf('/') + 1);
			var tv = v as TextView;
			if (tv != null)
			{
				if ((a = attr("text")) != null)
					tv.text = Text(a);
				if ((a = attr("hint")) != null)
					tv.hint = Text(a);
			}
			var cb = v as CompoundButton;
			if (cb != null && attr("checked") == "true")
				cb.@checked = true;
			var iv = v as ImageView;
			if (iv != null && (a = attr("src")) != null)
				iv.image = a.Substring(a.IndexOf('/') + 1);
			var pb = v as ProgressBar;
			if (pb != null && (a = attr("max")) != null)
				pb.max = int.Parse(a, CultureInfo.InvariantCulture);
			if (pb != null && (a = attr("progress")) != null)
				pb.Progress = int.Parse(a, CultureInfo.InvariantCulture);
			var vg = v as ViewGroup;
			if (vg != null)
				AddChildren(x, vg);
			return v;
		}

		static string Text(string a)
		{
			if (!a.StartsWith("@string/"))
				return a.Replace("\\n", "\n");
			string s = Device.Current.Resources.StringByName(a.Substring(8));
			if (s == null)
				throw new KeyNotFoundException("Resources$NotFoundException: no string resource " + a);
			return s;
		}
	}
}

namespace Android.Views.InputMethods
{
	[Flags]
	public enum HideSoftInputFlags { NotAlways = 2 }

	[Flags]
	public enum ShowFlags { Implicit = 1 }

	/// <summary>The on-screen keyboard: shown or hidden, on the focused view.</summary>
	public sealed partial class InputMethodManager : Java.Lang.Object
	{
		internal InputMethodManager() { }

		/// <summary>
		/// Android returns false when the view is not the one the input method is serving. This
		/// stub instead moves focus to the view, and marks the keyboard shown even when the view
		/// can't take focus.
		/// </summary>
		public bool ShowSoftInput(View view, ShowFlags flags)
		{
			if (view == null || !view.IsShown)
				return false;
			if (Device.Current.Focus != view)
				view.RequestFocus();
			Device.Current.Keyboard = true;
			return true;
		}

		/// <summary>
		/// Checks only that a token was given and the keyboard is up. Android also compares the
		/// token with the window token of the focused view.
		/// </summary>
		public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
		{
			if (windowToken == null || !Device.Current.Keyboard)
				return false;
			Device.Current.Keyboard = false;
			return true;
		}
	}
}
