// The stand-in device's commands (what a finger, the GPS or the network does to the phone) and its
// screen printout; see the README's "Stand-in device" section for the list.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public partial class Device
	{
		class CommandException : Exception
		{
			public CommandException(string message) : base(message) { }
		}

		/// <summary>Splits a command line into words; "double quotes" keep spaces.</summary>
		static List<string> Words(string line)
		{
			var words = new List<string>();
			var sb = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char c in line)
			{
				if (c == '"')
				{
					quoted = !quoted;
					any = true;
				}
				else if (char.IsWhiteSpace(c) && !quoted)
				{
					if (any)
						words.Add(sb.ToString());
					sb.Clear();
					any = false;
				}
				else
				{
					sb.Append(c);
					any = true;
				}
			}
			if (any)
				words.Add(sb.ToString());
			return words;
		}

		static double Number(string s)
		{
			double d;
			if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				throw new CommandException("not a number: " + s);
			return d;
		}

		/// <summary>Runs one device command, lets the app settle, and returns what was printed meanwhile.</summary>
		public string Run(string commandLine)
		{
			lock (runLock)
			{
				var w = Words(commandLine ?? "");
				int baseline = BusyWorkers();
				string cmd = w.Count > 0 ? w[0].ToLowerInvariant() : "";
				string arg = w.Count > 1 ? string.Join(" ", w.Skip(1)) : null;
				try
				{
					if (queue.IsAddingCompleted)
						throw new CommandException("the device is off");
					switch (cmd)
					{
						case "":
							break;
						case "screen":
							Settle(baseline);
							OnUi(() => Guard(() => Print(Screen())));
							break;
						case "wait":
							Thread.Sleep((int)(Number(arg ?? "1") * 1000));
							break;
						case "quit":
							Quit();
							Print("bye");
							break;
						case "gps":
							if (arg == "off")
							{
								Guard(Android.Locations.LocationManager.ClearFix);
								break;
							}
							if (w.Count < 3)
								throw new CommandException("usage: gps LAT LNG [ACCURACY] | gps off");
							double lat = Number(w[1]), lng = Number(w[2]);
							float accuracy = w.Count > 3 ? (float)Number(w[3]) : 10f;
							Guard(() => Android.Locations.LocationManager.SetFix(lat, lng, accuracy));
							break;
						case "push":
							var extras = new Dictionary<string, string>();
							foreach (var kv in w.Skip(1))
							{
								int eq = kv.IndexOf('=');
								if (eq <= 0)
									throw new CommandException("usage: push key=value...");
								extras[kv.Substring(0, eq)] = kv.Substring(eq + 1);
							}
							Guard(() => Gcm.Client.GcmClient.Deliver(Application, extras));
							break;
						default:
							OnUi(() => Guard(() =>
							{
								try { Command(cmd, w); }
								catch (CommandException e) { Print(e.Message); }
							}));
							break;
					}
				}
				catch (CommandException e)
				{
					Print(e.Message);
				}
				if (cmd != "quit" && cmd != "screen")
					Settle(baseline);
				lock (output)
				{
					string s = output.ToString();
					output.Clear();
					return s;
				}
			}
		}

		/// <summary>The commands that act on the screen; they run on the UI thread.</summary>
		void Command(string cmd, List<string> w)
		{
			Func<int, string> need = n =>
			{
				if (w.Count <= n)
					throw new CommandException("usage: " + Usage(cmd));
				return w[n];
			};
			switch (cmd)
			{
				case "tap":
					if (Dialogs.Count > 0)
					{
						PressDialog(need(1));
						return;
					}
					Tap(FindView(need(1)), false);
					break;
				case "longtap":
					Tap(FindView(need(1)), true);
					break;
				case "type":
					TypeText(FindView(need(1)), string.Join(" ", w.Skip(2)));
					break;
				case "check":
					var cb = FindView(need(1)) as CompoundButton;
					if (cb == null)
						throw new CommandException(w[1] + " is no check box");
					if (!cb.Enabled)
						throw new CommandException(w[1] + " is disabled");
					cb.PerformClick();
					break;
				case "item":
				case "longitem":
					var list = FindView(need(1)) as AbsListView;
					if (list == null)
						throw new CommandException(w[1] + " is no list");
					if (list.dirty)
						list.LayoutRows();
					int n = (int)Number(need(2));
					if (n < 0 || n >= list.children.Count)
						throw new CommandException(w[1] + " has no row " + n + " (rows: " + list.children.Count + ")");
					long id = list.Adapter.GetItemId(n);
					bool handled = cmd == "item" ? list.PerformItemClick(list.children[n], n, id) : list.PerformItemLongClick(list.children[n], n, id);
					if (!handled)
						Print("(nothing reacts)");
					break;
				case "dialog":
					if (Dialogs.Count == 0)
						throw new CommandException("no dialog is open");
					PressDialog(need(1));
					break;
				case "back":
					Back();
					break;
				case "menu":
					Menu(w.Count > 1 ? string.Join(" ", w.Skip(1)) : null);
					break;
				case "tab":
					var group = Top as ActivityGroup;
					var host = group == null ? null : group.FindViewById(AndroidId("tabhost")) as TabHost;
					if (host == null)
						throw new CommandException("the screen has no tabs");
					int t;
					string want = string.Join(" ", w.Skip(1));
					if (!int.TryParse(want, out t))
						t = host.tabs.FindIndex(s => s.Tag == want || Texts(s.indicator).Contains(want));
					if (t < 0 || t >= host.tabs.Count)
						throw new CommandException("no tab " + want + " (tabs 0.." + (host.tabs.Count - 1) + ")");
					host.SetCurrentTab(t);
					break;
				case "map":
					var map = Android.Gms.Maps.GoogleMap.Current;
					if (map == null)
						throw new CommandException("no map is shown");
					string what = need(1).ToLowerInvariant();
					if (what == "camera")
						map.MoveCameraTo(Number(need(2)), Number(need(3)), (float)Number(need(4)));
					else if (what == "marker" || what == "info")
					{
						string title = string.Join(" ", w.Skip(2));
						if (!(what == "marker" ? map.ClickMarker(title) : map.ClickInfoWindow(title)))
							throw new CommandException("no marker \"" + title + "\"");
					}
					else
						throw new CommandException("usage: " + Usage("map"));
					break;
				default:
					throw new CommandException("unknown command " + cmd + "; commands: screen, tap, longtap, type, check, item, longitem, dialog, back, menu, tab, gps, push, map, wait, quit");
			}
		}

		static string Usage(string cmd)
		{
			switch (cmd)
			{
				case "type": return "type ID text";
				case "item": case "longitem": return cmd + " LIST N";
				case "dialog": return "dialog \"button text\"";
				case "map": return "map camera LAT LNG ZOOM | map marker TITLE | map info TITLE";
				default: return cmd + " ID|\"text\"";
			}
		}

		static IEnumerable<string> Texts(View v)
		{
			var t = v as TextView;
			if (t != null)
				yield return t.Text;
			var g = v as ViewGroup;
			if (g != null)
				foreach (var c in g.children)
					foreach (var s in Texts(c))
						yield return s;
		}

		static IEnumerable<View> Shown(View v)
		{
			if (v.Visibility != ViewStates.Visible)
				yield break;
			yield return v;
			var g = v as ViewGroup;
			if (g != null)
				foreach (var c in g.children.ToList())
					foreach (var x in Shown(c))
						yield return x;
		}

		string IdName(View v) { return v.IdName ?? (v.Id != 0 ? NameOf("Id", v.Id) : null); }

		/// <summary>A shown view of the front activity by id name, or by its text.</summary>
		View FindView(string key)
		{
			if (hud != null && hud.Mask != AndroidHUD.MaskType.None)
				throw new CommandException("the HUD covers the screen" + (hud.Status != null ? " (\"" + hud.Status + "\")" : ""));
			var top = Top;
			if (top == null)
				throw new CommandException("no activity is shown");
			LayoutLists(top.decor);
			int at = key.LastIndexOf('@'), n = 0;
			if (at > 0 && int.TryParse(key.Substring(at + 1), out n))
				key = key.Substring(0, at);
			var views = Shown(top.decor).ToList();
			var found = views.Where(x => IdName(x) == key).ToList();
			if (found.Count == 0)
				found = views.Where(x => string.Equals(IdName(x), key, StringComparison.OrdinalIgnoreCase)).ToList();
			if (found.Count == 0)
				found = views.Where(x => x is TextView && string.Equals(((TextView)x).Text.Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase))
					.OrderBy(x => Reacts(x) ? 0 : 1).ToList();
			if (n >= found.Count)
				throw new CommandException("no view " + key + (n > 0 ? "@" + n : "") + " on the screen");
			return found[n];
		}

		/// <summary>Whether a tap on the view reaches a handler (its own, a parent's or its list's).</summary>
		static bool Reacts(View v)
		{
			for (View x = v; x != null; x = x.parent)
				if (x.HasClick || x.parent is AbsListView)
					return true;
			return false;
		}

		static void LayoutLists(View v)
		{
			if (v.Visibility != ViewStates.Visible)
				return;
			var l = v as AbsListView;
			if (l != null && l.dirty)
				l.LayoutRows();
			var g = v as ViewGroup;
			if (g != null)
				foreach (var c in g.children.ToList())
					LayoutLists(c);
		}

		/// <summary>A finger on the view: the first of it and its parents that takes clicks gets it; in a list row, the list's item (long) click.</summary>
		void Tap(View v, bool longTap)
		{
			for (View x = v; x != null; x = x.parent)
			{
				if (!x.Enabled)
				{
					Print("(disabled)");
					return;
				}
				var list = x.parent as AbsListView;
				if (!longTap && (x.HasClick || (list == null && (x.Clickable || x is EditText))))
				{
					if (x is EditText)
						x.RequestFocus();
					x.PerformClick();
					return;
				}
				if (list != null)
				{
					int pos = list.children.IndexOf(x);
					long id = list.Adapter.GetItemId(pos);
					if (!(longTap ? list.PerformItemLongClick(x, pos, id) : list.PerformItemClick(x, pos, id)))
						Print("(nothing reacts)");
					return;
				}
			}
			Print("(nothing reacts)");
		}

		void TypeText(View v, string text)
		{
			var e = v as EditText;
			if (e == null)
				throw new CommandException(IdName(v) + " is no text field");
			if (!e.Enabled)
				throw new CommandException(IdName(v) + " is disabled");
			bool enter = text.EndsWith("\\n");
			if (enter)
				text = text.Substring(0, text.Length - 2);
			e.RequestFocus();
			e.Text = text;
			if (enter && !e.DispatchKey(KeyEventActions.Down, Keycode.Enter))
				e.DispatchKey(KeyEventActions.Up, Keycode.Enter);
		}

		void PressDialog(string text)
		{
			var d = Dialogs.Last();
			if (!d.Press(text))
				throw new CommandException("the dialog has no button or item \"" + text + "\"");
		}

		void Back()
		{
			if (Dialogs.Count > 0)
			{
				var d = Dialogs.Last();
				if (d.cancelable)
					d.Dismiss();
				else
					Print("(the dialog cannot be cancelled)");
				return;
			}
			if (hud != null && hud.Mask != AndroidHUD.MaskType.None)
			{
				if (hud.Cancel == null)
				{
					Print("(the HUD cannot be cancelled)");
					return;
				}
				var c = hud.Cancel;
				hud = null;
				c();
				return;
			}
			if (Keyboard)
			{
				Keyboard = false;
				return;
			}
			var top = Top;
			if (top == null)
				throw new CommandException("no activity is shown");
			var f = Focus;
			if (f != null && f.Window == top && f.HasKeyPress && (f.DispatchKey(KeyEventActions.Down, Keycode.Back) || f.DispatchKey(KeyEventActions.Up, Keycode.Back)))
				return;
			top.BackTarget.OnBackPressed();
		}

		void Menu(string title)
		{
			var top = Top;
			if (top == null)
				throw new CommandException("no activity is shown");
			var menu = new Android.Views.Menu(null);
			foreach (var a in top.MenuOwners())
			{
				int before = menu.Items.Count;
				menu.Adder = a;
				if (!a.PerformCreateOptionsMenu(menu))
					menu.Items.RemoveRange(before, menu.Items.Count - before);
			}
			if (title == null)
			{
				Print(menu.Items.Count == 0 ? "(no menu)" : "menu: " + string.Join(", ", menu.Items.Select(i => "\"" + i.Item2.Title + "\"")));
				return;
			}
			var item = menu.Items.FirstOrDefault(i => string.Equals(i.Item2.Title, title, StringComparison.OrdinalIgnoreCase));
			if (item == null)
				throw new CommandException("the menu has no \"" + title + "\"" + (menu.Items.Count > 0 ? "; it has " + string.Join(", ", menu.Items.Select(i => "\"" + i.Item2.Title + "\"")) : ""));
			item.Item1.OnOptionsItemSelected(item.Item2);
		}

		/// <summary>What the screen shows, one line per thing.</summary>
		string Screen()
		{
			var lines = new List<string>();
			var top = Top;
			if (top == null)
				lines.Add("no activity (the app shows nothing)");
			else
			{
				lines.Add("activity " + top.GetType().FullName);
				var host = top is ActivityGroup ? top.FindViewById(AndroidId("tabhost")) as TabHost : null;
				if (host != null && host.tabs.Count > 0)
				{
					lines.Add("tabs: " + string.Join("  ", host.tabs.Select((s, i) => (i == host.CurrentTab ? "*" : "") + "[" + i + "] " + string.Join(" ", Texts(s.indicator).Where(x => x.Length > 0)))));
					lines.Add("tab activity " + ((ActivityGroup)top).current.GetType().FullName);
				}
				bool map = false;
				foreach (var a in new[] { top, (top as ActivityGroup)?.current }.OfType<FragmentActivity>())
				{
					var fm = a.SupportFragmentManager;
					foreach (var f in fm.added)
					{
						lines.Add("fragment " + f.GetType().FullName + (f.containerId != 0 ? " in " + NameOf("Id", f.containerId) : "") + (f.tag != null ? " tag " + f.tag : ""));
						map |= f is Android.Gms.Maps.SupportMapFragment && f.View != null && f.View.IsShown;
					}
					if (fm.backStack.Count > 0)
						lines.Add("back stack: " + string.Join(", ", fm.backStack.Select(t => t.name ?? "(unnamed)")));
				}
				LayoutLists(top.decor);
				foreach (var c in top.decor.children)
					Dump(c, 1, lines);
				if (map && Android.Gms.Maps.GoogleMap.Current != null)
					lines.AddRange(Android.Gms.Maps.GoogleMap.Current.Describe());
				if (Keyboard)
					lines.Add("keyboard shown");
			}
			foreach (var d in Dialogs)
				lines.AddRange(d.Describe());
			if (hud != null)
				lines.Add("hud" + (hud.Success ? " success" : "") + (hud.Status != null ? " \"" + hud.Status + "\"" : "") + (hud.Progress >= 0 ? " " + hud.Progress + "%" : ""));
			lock (toasts)
			{
				lines.AddRange(toasts.Select(t => "toast \"" + t + "\""));
				toasts.Clear();
			}
			lock (notes)
			{
				lines.AddRange(notes);
				notes.Clear();
			}
			lock (wakeLocks)
				if (wakeLocks.Count > 0)
					lines.Add("wake lock held");
			return string.Join("\n", lines);
		}

		/// <summary>A shown view and what it holds; plain unnamed layouts only pass their children on.</summary>
		void Dump(View v, int depth, List<string> lines)
		{
			if (v.Visibility != ViewStates.Visible)
				return;
			string id = IdName(v);
			var g = v as ViewGroup;
			bool plain = g != null && id == null && g.GetType().Assembly == typeof(Device).Assembly && !(g is AbsListView) && g.Describe().Length == 0;
			if (!plain)
			{
				string state = v.Describe();
				lines.Add(new string(' ', depth * 2) + v.GetType().Name + (id != null ? "#" + id : "") + (state.Length > 0 ? " " + state : ""));
				depth++;
			}
			if (g == null)
				return;
			var list = g as AbsListView;
			for (int i = 0; i < g.children.Count; i++)
			{
				if (list != null)
					lines.Add(new string(' ', depth * 2) + "row " + i + ":");
				Dump(g.children[i], list != null ? depth + 1 : depth, lines);
			}
		}
	}
}
