/*
 * Exercises the main window's file commands, start-up arguments, settings kept between starts,
 * deletion by level, sibling order and tree view depth. Each test runs inside Ui.Do on the main
 * window from UiTest. Several tests save a document, start a new one and open the file again to
 * show that a change survives the round trip. Tests that stop the window start a fresh one and
 * assign it back to main, and those that change stored colours set them back before they end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace rwb.Tests
{
	/// <summary>Start, files, delete, order and view levels.</summary>
	public class FileTests : UiTest
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this runs once per test.
		/// </summary>
		string dir = Ui.Dir();

		/// <summary>
		/// Outline of a new document: the Untitled document node, its (Unfiled) component as item 1
		/// and that component's Feature2, each level indented by one more space.
		/// </summary>
		const string NewTree = "Untitled\n (Unfiled)\n  Feature2";

		[Fact]
		public void Start_shows_a_new_document_with_the_menus()
		{
			Ui.Do(() =>
			{
				Assert.Equal(NewTree, Ui.Outline(main));
				Assert.Equal("Comps: 1 Feats: 1 Reqs: 0", Ui.Status(main));
				// The top menus in order, each with the ampersand marking its access key.
				Assert.Equal(new[] { "&File", "&Edit", "&View", "&Tools", "&Window", "&Help" },
					main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
			});
		}

		[Fact]
		public void Start_with_a_file_opens_it_and_with_a_bad_file_shows_the_error_then_a_new_document()
		{
			Ui.Do(() =>
			{
				string file = Path.Combine(dir, "one.rwb");
				// Cancelling the component dialog still adds Component3 with Feature4.
				Ui.Answer(Ui.Dismiss);
				Ui.Click(main, "mnuAddComponent");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileSaveAs");

				Ui.Stop(main);
				// Starting with the file as argument loads it, sets the view box to Comps and puts
				// the file first in the recent list.
				main = Ui.Start(file);
				Assert.Equal(NewTree + "\n Component3\n  Feature4", Ui.Outline(main));
				Assert.Equal("Comps: 2 Feats: 2 Reqs: 0", Ui.Status(main));
				Assert.Equal("Comps", Ui.Get<ComboBox>(main, "cboView").Text);
				Assert.Equal(file, Ui.Get<MenuItem>(main, "mnuMRU1").Text);
				Ui.Stop(main);

				string bad = Path.Combine(dir, "bad.rwb");
				File.WriteAllText(bad, "not a document");
				List<string> seen = new List<string>();
				// A file that is not a document must bring exactly one message, after which a new
				// document is shown.
				Ui.Answer(Ui.Message(seen));
				main = Ui.Start(bad);
				Assert.Single(seen);
				Assert.Equal(NewTree, Ui.Outline(main));
			});
		}

		[Fact]
		public void Exit_saves_the_settings_and_the_next_start_reads_them()
		{
			Ui.Do(() =>
			{
				// This user is replaced by the one set in the run below, so the later assertion
				// shows the value saved on Exit wins.
				main.User = "alice";
				Ui.Stop(main);
				// RunMain starts with an empty argument and, in the action, changes the user,
				// width and pen colour before choosing Exit; the next Start must read those values
				// back.
				Ui.RunMain("", m =>
				{
					m.User = "bob";
					m.Width = 900;
					m.SetTreePenColour(System.Drawing.Color.Blue);
					Ui.Get<MenuItem>(m, "mnuFileExit").PerformClick();
				});
				main = Ui.Start();
				Assert.Equal("bob", main.User);
				Assert.Equal(900, main.Width);
				Assert.Equal(System.Drawing.Color.Blue.ToArgb(), main.GetTreePenColour().ToArgb());
				// Black is put back so the blue pen does not carry into later starts.
				main.SetTreePenColour(System.Drawing.Color.Black);
			});
		}

		[Fact]
		public void New_asks_first_and_on_yes_closes_the_windows_and_starts_an_empty_document()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				Ui.Click(main, "mnuAddReq");
				// No keeps the document, its requirement and its open window; Yes then closes the
				// window and resets the tree and counts.
				Ui.Answer(Ui.No);
				Ui.Click(main, "mnuFileNew");
				Assert.Single(Ui.Windows(main));
				Assert.Equal("Comps: 1 Feats: 1 Reqs: 1", Ui.Status(main));

				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuFileNew");
				Assert.Empty(Ui.Windows(main));
				Assert.Equal(NewTree, Ui.Outline(main));
				Assert.Equal("Comps: 1 Feats: 1 Reqs: 0", Ui.Status(main));
			});
		}

		[Fact]
		public void Save_without_a_name_goes_through_save_as_with_the_open_windows_and_open_gives_it_back()
		{
			Ui.Do(() =>
			{
				string file = Path.Combine(dir, "doc.rwb");
				Ui.Select(main, 0, 0);
				Ui.Click(main, "mnuAddReq");
				frmReq w = Ui.Windows(main)[0];
				Ui.Type(w, "txtName", "Login");
				Ui.Type(w, "txtProposed", "Users log in");
				Ui.Answer(Ui.File(file));
				// With no file name yet, Save asks for one through the file answer.
				Ui.Click(main, "mnuFileSave");
				// The file is the scrambled XML: '<' is written as '='.
				Assert.StartsWith("=@ynm", File.ReadAllText(file));

				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuFileNew");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileOpen");
				Assert.Equal(NewTree + "\n   Login", Ui.Outline(main));
				Assert.Equal("Comps: 1 Feats: 1 Reqs: 1", Ui.Status(main));
				Assert.Equal("Comps", Ui.Get<ComboBox>(main, "cboView").Text);
				Assert.Equal(file, Ui.Get<MenuItem>(main, "mnuMRU1").Text);
				Ui.Select(main, 0, 0, 0);
				Ui.Click(main, "mnuEditSelected");
				Assert.Equal("Users log in", Ui.Get<TextBox>(Ui.Windows(main)[0], "txtProposed").Text);

				// A named document saves in place, and Save as with Cancel writes nothing.
				Ui.Type(Ui.Windows(main)[0], "txtProposed", "Users sign in");
				Ui.Click(main, "mnuFileSave");
				// Only doc.rwb is in the folder afterwards and the document keeps its file name,
				// so neither the in-place save nor the cancelled Save as made another file.
				Ui.Answer(Ui.Cancel);
				Ui.Click(main, "mnuFileSaveAs");
				Assert.Equal(new[] { "doc.rwb" }, Directory.GetFiles(dir).Select(Path.GetFileName));
				Assert.Equal(file, main.File);
				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuFileNew");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileOpen");
				// The reopened R:3 carries the text typed after the first save, so Save wrote to
				// the named file.
				Assert.Equal("Users sign in", ((clsRequirement)((clsFeature)((clsComponent)main.Document.Components["C:1"]).Features["F:2"]).Reqs["R:3"]).Proposed);

				// After New, Save asks for a name again and leaves the opened file as it was.
				string saved = File.ReadAllText(file);
				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuFileNew");
				// Cancelling the name prompt after New must leave the earlier file unchanged.
				Ui.Answer(Ui.Cancel);
				Ui.Click(main, "mnuFileSave");
				Assert.Equal(saved, File.ReadAllText(file));
			});
		}

		[Fact]
		public void Open_recent_opens_the_file_and_moves_it_to_the_top()
		{
			Ui.Do(() =>
			{
				string a = Path.Combine(dir, "a.rwb");
				string b = Path.Combine(dir, "b.rwb");
				Ui.Answer(Ui.File(a));
				Ui.Click(main, "mnuFileSaveAs");
				Ui.Answer(Ui.Dismiss);
				Ui.Click(main, "mnuAddComponent");
				Ui.Answer(Ui.File(b));
				Ui.Click(main, "mnuFileSaveAs");
				// Opening a and then b puts b first and a second in the recent list.
				Ui.Answer(Ui.File(a));
				Ui.Click(main, "mnuFileOpen");
				Ui.Answer(Ui.File(b));
				Ui.Click(main, "mnuFileOpen");
				Assert.Equal(b, Ui.Get<MenuItem>(main, "mnuMRU1").Text);
				Assert.Equal(a, Ui.Get<MenuItem>(main, "mnuMRU2").Text);

				// Recent item 2 opens a, shown by its single component, and moves it to the top.
				Ui.Click(main, "mnuMRU2");
				Assert.Equal("Comps: 1 Feats: 1 Reqs: 0", Ui.Status(main));
				Assert.Equal(a, Ui.Get<MenuItem>(main, "mnuMRU1").Text);
				Assert.Equal(b, Ui.Get<MenuItem>(main, "mnuMRU2").Text);
				// Opening the top file again leaves the list as it is.
				Ui.Click(main, "mnuMRU1");
				Assert.Equal(a, Ui.Get<MenuItem>(main, "mnuMRU1").Text);
				Assert.Equal(b, Ui.Get<MenuItem>(main, "mnuMRU2").Text);
			});
		}

		[Fact]
		public void Delete_is_disabled_for_reviewers_and_for_authors_removes_the_item_and_its_windows()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				// At the starting level Delete is disabled even with a feature selected.
				Assert.False(Ui.Get<MenuItem>(main, "mnuDelete").Enabled);
				Ui.Click(main, "mnuAddReq");
				Ui.Click(main, "mnuAddReq");

				// Level 2 enables Delete; removing R:3 closes its window and keeps the one for
				// R:4.
				main.Level = 2;
				Ui.Select(main, 0, 0, 0);
				Assert.True(Ui.Get<MenuItem>(main, "mnuDelete").Enabled);
				Ui.Click(main, "mnuDelete");
				Assert.Equal("Comps: 1 Feats: 1 Reqs: 1", Ui.Status(main));
				Assert.Equal(new[] { "R:4" }, Ui.Windows(main).Select(w => w.Text));

				// Deleting the (Unfiled) component takes its feature and requirement with it and
				// closes their window, leaving no components.
				Ui.Select(main, 0);
				Ui.Click(main, "mnuDelete");
				Assert.Equal("Comps: 0 Feats: 0 Reqs: 0", Ui.Status(main));
				Assert.Empty(Ui.Windows(main));
				Assert.Empty(main.Document.Components);
			});
		}

		[Fact]
		public void Move_up_and_down_reorder_the_siblings_and_the_saved_order_follows()
		{
			Ui.Do(() =>
			{
				Ui.Answer(Ui.Dismiss);
				Ui.Click(main, "mnuAddComponent");
				Ui.Answer(Ui.Dismiss);
				Ui.Click(main, "mnuAddComponent");
				// Index 2 is Component5, added after Component3 and its Feature4; moving it up
				// keeps it selected.
				Ui.Select(main, 2);
				Ui.Click(main, "mnuMoveUp");
				Assert.Equal("Component5", Tree().SelectedNode.Text);
				Assert.Equal(new[] { "(Unfiled)", "Component5", "Component3" }, Names());
				Ui.Select(main, 0);
				// Up on the first component changes nothing, so the following Down moves (Unfiled)
				// from first to second.
				Ui.Click(main, "mnuMoveUp");
				Ui.Click(main, "mnuMoveDown");
				Assert.Equal(new[] { "Component5", "(Unfiled)", "Component3" }, Names());
				Ui.Select(main, 2);
				// Down on the last component leaves the order unchanged.
				Ui.Click(main, "mnuMoveDown");
				Assert.Equal(new[] { "Component5", "(Unfiled)", "Component3" }, Names());

				// Reopening the saved file must give the same order.
				string file = Path.Combine(dir, "order.rwb");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileSaveAs");
				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuFileNew");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileOpen");
				Assert.Equal(new[] { "Component5", "(Unfiled)", "Component3" }, Names());
			});
		}

		[Fact]
		public void View_levels_expand_the_tree_to_that_depth()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				Ui.Click(main, "mnuAddReq");
				// comp is the (Unfiled) component under the document node; its first child is
				// Feature2, which holds the requirement.
				TreeNode comp = Tree().Nodes[0].Nodes[0];
				// Show components expands only the document node, Show features also expands the
				// components, and index 2 of the view box expands the features as well.
				Ui.Click(main, "mnuShowComps");
				Assert.True(Tree().Nodes[0].IsExpanded);
				Assert.False(comp.IsExpanded);
				Ui.Click(main, "mnuShowFeatures");
				Assert.True(comp.IsExpanded);
				Assert.False(comp.Nodes[0].IsExpanded);
				Ui.Get<ComboBox>(main, "cboView").SelectedIndex = 2;
				Assert.True(comp.Nodes[0].IsExpanded);

				Ui.Select(main, 0);
				// Collapse and Expand act on the selected component.
				Ui.Click(main, "mnuCollapse");
				Assert.False(comp.IsExpanded);
				Ui.Click(main, "mnuExpand");
				Assert.True(comp.IsExpanded);
			});
		}

		TreeView Tree()
		{
			return Ui.Tree(main);
		}

		string[] Names()
		{
			// The component names under the document node, in tree order.
			return Tree().Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}
	}
}
