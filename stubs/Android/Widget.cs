// Stands in for Mono.Android's Android.Widget: text, buttons, images, layouts, list and grid views whose
// rows come from the adapter, the tab host of a TabActivity, and toasts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
	public partial class TextView : View
	{
		internal string text = "", hint;
		string color;

		public TextView(Context context) : base(context) { }

		public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

		public string Text
		{
			get { return text; }
			set
			{
				Check();
				text = value ?? "";
				TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs());
			}
		}

		public void SetText(int resid) { Text = Resources.GetString(resid); }
		/// <summary>
		/// The buffer type is ignored. On Android it chooses whether the stored text is plain,
		/// spannable or editable.
		/// </summary>
		public void SetText(string text, BufferType type) { Text = text; }
		public void SetTextColor(Android.Graphics.Color color) { this.color = color.ToString(); }

		internal override string Describe()
		{
			string s = "\"" + text.Replace("\n", "\\n") + "\"";
			if (text.Length == 0 && hint != null)
				s += " hint=\"" + hint + "\"";
			if (color != null)
				s += " color=" + color;
			string b = base.Describe();
			return b.Length > 0 ? s + " " + b : s;
		}

		public enum BufferType { Normal = 0 }
	}

	public partial class EditText : TextView
	{
		public EditText(Context context) : base(context) { Focusable = true; }
	}

	public partial class Button : TextView
	{
		public Button(Context context) : base(context) { Clickable = true; }
	}

	public abstract partial class CompoundButton : Button
	{
		internal bool @checked;

		protected CompoundButton(Context context) : base(context) { }

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public bool Checked
		{
			get { return @checked; }
			set
			{
				Check();
				if (@checked == value)
					return;
				@checked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs());
			}
		}

		internal override bool PerformClick()
		{
			Checked = !Checked;
			return base.PerformClick();
		}

		internal override string Describe() { return (@checked ? "[x] " : "[ ] ") + base.Describe(); }

		public partial class CheckedChangeEventArgs : EventArgs
		{
			internal CheckedChangeEventArgs() { }
		}
	}

	public partial class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context) { }
	}

	public partial class ImageView : View
	{
		internal string image;

		public ImageView(Context context) : base(context) { }

		public void SetImageBitmap(Android.Graphics.Bitmap bm) { image = bm == null ? null : bm.ToString(); }
		public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) { image = drawable == null ? null : drawable.ToString(); }
		public void SetImageResource(int resId) { image = resId == 0 ? null : Device.Current.NameOf("Drawable", resId); }

		internal override string Describe()
		{
			string b = base.Describe();
			return image == null ? b : "image=" + image + (b.Length > 0 ? " " + b : "");
		}
	}

	public partial class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { Clickable = true; Focusable = true; }
	}

	public partial class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context) { }

		int progress;
		internal int max = 100;

		/// <summary>Kept between 0 and the bar's max, as on a phone.</summary>
		public int Progress { get { return progress; } set { progress = Math.Max(0, Math.Min(value, max)); } }

		internal override string Describe()
		{
			string b = base.Describe();
			return "progress=" + Progress + (b.Length > 0 ? " " + b : "");
		}
	}

	public partial class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
	}

	public partial class ScrollView : FrameLayout
	{
		public ScrollView(Context context) : base(context) { }
	}

	public partial class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }
	}

	public partial class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }

		internal override ViewGroup.LayoutParams NewLayoutParams(int width, int height) { return new LayoutParams(width, height); }

		public new partial class LayoutParams : ViewGroup.MarginLayoutParams
		{
			internal LayoutParams(int width, int height) : base(width, height) { }
		}
	}

	public partial interface IListAdapter
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		int GetItemViewType(int position);
		View GetView(int position, View convertView, ViewGroup parent);
		int ViewTypeCount { get; }
	}

	public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		internal readonly List<AbsListView> lists = new List<AbsListView>();

		public BaseAdapter() { }

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual int GetItemViewType(int position) { return 0; }
		public virtual int ViewTypeCount { get { return 1; } }

		public void NotifyDataSetChanged()
		{
			lock (lists)
				foreach (var l in lists)
					l.Invalidate();
		}
	}

	public abstract partial class AdapterView : ViewGroup
	{
		protected AdapterView(Context context) : base(context) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

		/// <summary>
		/// The row and id are dropped, so the event args carry only the position. Mono.Android's
		/// ItemClickEventArgs also gives the parent, view and id.
		/// </summary>
		internal bool PerformItemClick(View row, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick(this, new ItemClickEventArgs(position));
			return true;
		}

		internal bool PerformItemLongClick(View row, int position, long id)
		{
			if (ItemLongClick == null)
				return false;
			var e = new ItemLongClickEventArgs(position);
			ItemLongClick(this, e);
			return e.Handled;
		}

		public partial class ItemClickEventArgs : EventArgs
		{
			internal ItemClickEventArgs(int position) { Position = position; }
			public int Position { get; private set; }
		}

		public partial class ItemLongClickEventArgs : EventArgs
		{
			/// <summary>
			/// Handled starts true as in Mono.Android, but it is internal here, so app code can't
			/// set it as it can there.
			/// </summary>
			internal ItemLongClickEventArgs(int position) { Position = position; Handled = true; }
			internal bool Handled { get; set; }
			public int Position { get; private set; }
		}
	}

	/// <summary>Rows are the adapter's views, all of them, laid out on the UI thread after each change.</summary>
	public abstract partial class AbsListView : AdapterView
	{
		IListAdapter adapter;
		internal bool dirty;
		readonly List<int> rowTypes = new List<int>();

		protected AbsListView(Context context) : base(context) { }

		public IListAdapter Adapter
		{
			get { return adapter; }
			set
			{
				var old = adapter as BaseAdapter;
				if (old != null)
					lock (old.lists)
						old.lists.Remove(this);
				adapter = value;
				var b = value as BaseAdapter;
				if (b != null)
					lock (b.lists)
						b.lists.Add(this);
				rowTypes.Clear();
				Invalidate();
			}
		}

		internal void Invalidate()
		{
			if (dirty)
				return;
			dirty = true;
			Device.Current.Post(() => { if (dirty && IsShown) LayoutRows(); });
		}

		internal void LayoutRows()
		{
			dirty = false;
			var old = children.ToList();
			foreach (var c in old)
				RemoveView(c);
			var types = new List<int>();
			int n = adapter == null ? 0 : adapter.Count;
			for (int i = 0; i < n; i++)
			{
				int type = adapter.GetItemViewType(i);
				// A row's old view is offered back only to the same position, and only if its view
				// type is unchanged. Android's recycler gives GetView any scrapped view of that
				// type, whatever position it came from.
				View convert = i < old.Count && i < rowTypes.Count && rowTypes[i] == type ? old[i] : null;
				View row = adapter.GetView(i, convert, this);
				if (row == null)
					throw new InvalidOperationException("NullPointerException: " + adapter.GetType().FullName + ".GetView returned null");
				if (row.parent != null)
					row.parent.RemoveView(row);
				AddView(row);
				types.Add(type);
			}
			rowTypes.Clear();
			rowTypes.AddRange(types);
		}

		internal override string Describe()
		{
			string b = base.Describe();
			return children.Count + " rows" + (b.Length > 0 ? " " + b : "");
		}
	}

	public partial class ListView : AbsListView
	{
		public ListView(Context context) : base(context) { }
		public Android.Graphics.Drawables.Drawable Divider { get; set; }
		public int DividerHeight { get; set; }
	}

	public partial class GridView : AbsListView
	{
		public GridView(Context context) : base(context) { }
	}

	public partial class TabWidget : LinearLayout
	{
		public TabWidget(Context context) : base(context) { }
	}

	/// <summary>Tabs whose content is an activity each, embedded in the TabActivity.</summary>
	public partial class TabHost : FrameLayout
	{
		internal readonly List<TabSpec> tabs = new List<TabSpec>();
		int current = -1;

		public TabHost(Context context) : base(context) { }

		public event EventHandler<TabChangeEventArgs> TabChanged;

		public TabWidget TabWidget { get { return (TabWidget)FindViewById(Device.AndroidId("tabs")); } }
		internal int CurrentTab { get { return current; } }

		public TabSpec NewTabSpec(string tag) { return new TabSpec(tag); }

		public void AddTab(TabSpec tabSpec)
		{
			if (tabSpec.indicator == null || tabSpec.intent == null)
				throw new ArgumentException("IllegalArgumentException: you must specify a way to create the tab indicator and content.");
			int index = tabs.Count;
			tabs.Add(tabSpec);
			TabWidget.AddView(tabSpec.indicator);
			tabSpec.indicator.Click += (s, e) => SetCurrentTab(index);
			if (current == -1)
				SetCurrentTab(0);
		}

		internal void SetCurrentTab(int index)
		{
			if (index < 0 || index >= tabs.Count || index == current)
				return;
			current = index;
			var group = (ActivityGroup)Window;
			group.ShowChild(tabs[index].Tag, tabs[index].intent, (ViewGroup)FindViewById(Device.AndroidId("tabcontent")));
			TabChanged?.Invoke(this, new TabChangeEventArgs());
		}

		public void SetCurrentTabByTag(string tag)
		{
			int i = tabs.FindIndex(t => t.Tag == tag);
			if (i >= 0)
				SetCurrentTab(i);
		}

		public partial class TabSpec : Java.Lang.Object
		{
			internal View indicator;
			internal Intent intent;
			internal readonly string Tag;
			internal TabSpec(string tag) { Tag = tag; }
			public TabSpec SetIndicator(View view) { indicator = view; return this; }
			public TabSpec SetContent(Intent intent) { this.intent = intent; return this; }
		}

		public partial class TabChangeEventArgs : EventArgs
		{
			internal TabChangeEventArgs() { }
		}
	}

	public enum ToastLength { Short = 0, Long = 1 }

	public partial class Toast : Java.Lang.Object
	{
		readonly string text;

		Toast(string text) { this.text = text; }

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			Device.Current.CheckUiThread("Can't create handler inside thread that has not called Looper.prepare()");
			return new Toast(text);
		}

		public static Toast MakeText(Context context, int resId, ToastLength duration) { return MakeText(context, context.GetString(resId), duration); }

		/// <summary>
		/// The duration given to MakeText is ignored, and the text is only recorded on the device.
		/// </summary>
		public void Show() { Device.Current.AddToast(text); }
	}
}
