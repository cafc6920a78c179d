using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace rwb.Tests
{
	/// <summary>
	/// Drives the program as a user does: frmMain is made as Main makes it, its menu items are
	/// clicked, and the modal dialogs and message boxes it opens are answered, in turn, while
	/// they run.
	/// </summary>
	public static class Ui
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
		static readonly HashSet<Form> answered = new HashSet<Form>();
		static Exception failure;
		static Timer timer;

		static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

		/// <summary>All the forms live on one thread of their own, as in the program.</summary>
		static Ui()
		{
			Thread thread = new Thread(() => { foreach (Action act in work.GetConsumingEnumerable()) act(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>Runs a test's steps on the forms' thread.</summary>
		public static void Do(Action steps)
		{
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			work.Add(() =>
			{
				try { steps(); }
				catch (Exception ex) { error = ex; }
				done.Set();
			});
			done.WaitOne();
			if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
		}

		public static T Get<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, All).GetValue(owner);
		}

		public static string Dir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "rwb-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Makes and shows the main window as `rwb.exe [arg]` does.</summary>
		public static frmMain Start(string arg = "")
		{
			typeof(frmMain).GetField("Arg", All).SetValue(null, arg);
			frmMain main = new frmMain();
			main.Show();
			Application.DoEvents();
			typeof(frmMain).GetField("Arg", All).SetValue(null, "");
			return main;
		}

		public static void Stop(frmMain main)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main && f.MdiParent == null).ToList())
				f.Close();
			main.Close();
			main.Dispose();
			answers.Clear();
		}

		/// <summary>Queues an answer for the next modal form that opens.</summary>
		public static void Answer(Action<Form> act)
		{
			answers.Enqueue(act);
			if (timer == null)
			{
				timer = new Timer();
				timer.Interval = 50;
				timer.Tick += Tick;
				timer.Start();
			}
		}

		static void Tick(object sender, EventArgs e)
		{
			if (answers.Count == 0) return;
			Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
			if (form == null) return;
			answered.Add(form);
			// A file dialog shows the same form each time: it may be answered again once hidden.
			EventHandler hidden = null;
			hidden = (s, e2) => { if (!form.Visible) { answered.Remove(form); form.VisibleChanged -= hidden; } };
			form.VisibleChanged += hidden;
			Action<Form> act = answers.Dequeue();
			try { act(form); }
			catch (Exception ex) { failure = ex; form.Close(); }
		}

		/// <summary>Clicks a menu item of the main window, with its dialogs answered.</summary>
		public static void Click(frmMain main, string item)
		{
			Run(() => Get<MenuItem>(main, item).PerformClick());
		}

		/// <summary>Presses a named button of a form.</summary>
		public static void Press(Form form, string button)
		{
			Run(() => Get<Button>(form, button).PerformClick());
		}

		static void Run(Action act)
		{
			act();
			Application.DoEvents();
			Exception f = failure;
			failure = null;
			if (f != null) throw new Exception("while answering a dialog", f);
			Assert.True(answers.Count == 0, "a dialog that was to be answered did not open");
		}

		/// <summary>Presses the button of a message box or file dialog by its caption.</summary>
		public static void Button(Form form, string text)
		{
			form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
		}

		public static readonly Action<Form> Yes = f => Button(f, "Yes");
		public static readonly Action<Form> No = f => Button(f, "No");

		/// <summary>Keeps a message box's text and presses OK.</summary>
		public static Action<Form> Message(List<string> seen)
		{
			return f =>
			{
				seen.Add(Get<string>(f, "msgbox_text"));
				Button(f, "OK");
			};
		}

		/// <summary>Answers an open or save dialog with a file name and, if given, a file type.</summary>
		public static Action<Form> File(string path, int type = 0)
		{
			return f =>
			{
				List<ComboBox> combos = f.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToList();
				if (type > 0) combos.First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = type - 1;
				combos.First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
			};
		}

		public static readonly Action<Form> Cancel = f => Button(f, "Cancel");

		/// <summary>Presses a dialog's OK (accept) or Cancel button.</summary>
		public static readonly Action<Form> Accept = f => ((Button)f.AcceptButton).PerformClick();
		public static readonly Action<Form> Dismiss = f => ((Button)f.CancelButton).PerformClick();

		/// <summary>
		/// Runs the program's own Main with a file argument (or none), runs the body once the main
		/// window shows, then closes the window unless the body ended the program.
		/// </summary>
		public static void RunMain(string arg, Action<frmMain> body)
		{
			List<frmMain> before = Application.OpenForms.OfType<frmMain>().ToList();
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += (s, e) =>
			{
				frmMain main = Application.OpenForms.OfType<frmMain>().FirstOrDefault(m => m.Visible && !before.Contains(m));
				if (main == null) return;
				t.Stop();
				try { body(main); }
				catch (Exception ex) { failure = ex; }
				if (!main.IsDisposed) main.Close();
			};
			t.Start();
			typeof(frmMain).GetMethod("Main", All).Invoke(null, new object[] { arg == "" ? new string[0] : new[] { arg } });
			t.Dispose();
			typeof(frmMain).GetField("Arg", All).SetValue(null, "");
			Run(() => { });
		}

		public static TreeView Tree(frmMain main)
		{
			return Get<TreeView>(main, "tree");
		}

		/// <summary>Selects the node at a path of indexes below the root, as a click does.</summary>
		public static TreeNode Select(frmMain main, params int[] path)
		{
			TreeNode node = Tree(main).Nodes[0];
			foreach (int i in path) node = node.Nodes[i];
			Tree(main).SelectedNode = node;
			return node;
		}

		/// <summary>The tree as text: one line a node, indented by depth.</summary>
		public static string Outline(frmMain main)
		{
			List<string> lines = new List<string>();
			Walk(Tree(main).Nodes, "", lines);
			return string.Join("\n", lines);
		}

		static void Walk(TreeNodeCollection nodes, string indent, List<string> lines)
		{
			foreach (TreeNode n in nodes)
			{
				lines.Add(indent + n.Text);
				Walk(n.Nodes, indent + " ", lines);
			}
		}

		public static string Status(frmMain main)
		{
			StatusBar sb = Get<StatusBar>(main, "sb");
			return sb.Panels[0].Text + " " + sb.Panels[1].Text + " " + sb.Panels[2].Text;
		}

		public static List<frmReq> Windows(frmMain main)
		{
			return main.MdiChildren.Cast<frmReq>().ToList();
		}

		public static void Type(Form form, string box, string text)
		{
			Get<Control>(form, box).Text = text;
		}
	}

	/// <summary>A test that starts with the main window open, as `rwb.exe` opens it.</summary>
	public abstract class UiTest : IDisposable
	{
		protected frmMain main;

		protected UiTest()
		{
			Ui.Do(() => main = Ui.Start());
		}

		public void Dispose()
		{
			Ui.Do(() => Ui.Stop(main));
		}
	}
}
