/*
 * Drives the requirement windows, which are MDI children of the main window, through its menus,
 * starting from the document UiTest opens, with component C:1 holding feature F:2. Add clicks the
 * add menu item and returns the window that becomes active. Reqs reads the feature's requirements
 * straight from the document, so approval can be checked apart from the windows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace rwb.Tests
{
	/// <summary>The requirement windows.</summary>
	public class RequirementTests : UiTest
	{

		/// <summary>
		/// Uses the current tree selection and casts the active MDI child, which fails if that
		/// child is not a requirement window.
		/// </summary>
		frmReq Add()
		{
			Ui.Click(main, "mnuAddReq");
			return (frmReq)main.ActiveMdiChild;
		}

		[Fact]
		public void Add_appends_a_requirement_with_its_window_and_insert_puts_it_after_the_selection()
		{
			Ui.Do(() =>
			{
				// With C:1 and F:2 already used, the first new requirement takes key 3, so its
				// window is titled R:3.
				Ui.Select(main, 0, 0);
				frmReq w = Add();
				Assert.Equal("R:3", w.Text);
				Assert.Equal("Requirement3", Ui.Get<TextBox>(w, "txtName").Text);
				Assert.Equal("Comps: 1 Feats: 1 Reqs: 1", Ui.Status(main));
				// With Requirement3 selected, add appends Requirement4 at the end, while insert
				// puts Requirement5 straight after the selection, giving the order 3, 5, 4.
				Ui.Select(main, 0, 0, 0);
				Add();
				Ui.Select(main, 0, 0, 0);
				Ui.Click(main, "mnuInsertReq");
				Assert.Equal("R:5", main.ActiveMdiChild.Text);
				Assert.Equal(new[] { "Requirement3", "Requirement5", "Requirement4" },
					Ui.Tree(main).Nodes[0].Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal("Comps: 1 Feats: 1 Reqs: 3", Ui.Status(main));
			});
		}

		[Fact]
		public void Edit_opens_the_requirement_at_its_stored_size_with_its_fields_kept_through_a_file()
		{
			Ui.Do(() =>
			{
				// The current user becomes the new requirement's author, checked in txtAuthor
				// after reopening.
				main.User = "carol";
				Ui.Select(main, 0, 0);
				frmReq w = Add();
				Ui.Type(w, "txtName", "Speed");
				Ui.Type(w, "txtProposed", "fast");
				Ui.Type(w, "txtDiscussion", "how fast?");
				Ui.Type(w, "txtApproved", "within 1s");
				Ui.Type(w, "txtApprover", "dave");
				w.SetApprovedRadio();
				// The window size is expected to be stored in the file and reapplied when the
				// requirement is edited again.
				w.Width = 520;
				w.Height = 380;
				string file = Path.Combine(Ui.Dir(), "req.rwb");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileSave");
				// New asks a yes/no question; it is answered Yes before the click.
				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuFileNew");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileOpen");

				Ui.Select(main, 0, 0, 0);
				Ui.Click(main, "mnuEditSelected");
				// Single checks that only the edited requirement's window is open after New and
				// Open.
				w = Ui.Windows(main).Single();
				Assert.Equal("R:3", w.Text);
				Assert.Equal(520, w.Width);
				Assert.Equal(380, w.Height);
				Assert.Equal("Speed", Ui.Get<TextBox>(w, "txtName").Text);
				Assert.Equal("fast", Ui.Get<TextBox>(w, "txtProposed").Text);
				Assert.Equal("how fast?", Ui.Get<TextBox>(w, "txtDiscussion").Text);
				Assert.Equal("within 1s", Ui.Get<TextBox>(w, "txtApproved").Text);
				Assert.Equal("carol", Ui.Get<TextBox>(w, "txtAuthor").Text);
				Assert.Equal("dave", Ui.Get<TextBox>(w, "txtApprover").Text);
				Assert.True(Ui.Get<CheckBox>(w, "chkReviewer").Checked);
				Assert.True(Ui.Get<RadioButton>(w, "rdoApproved").Checked);
			});
		}

		[Fact]
		public void Closing_a_window_keeps_its_edits()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				frmReq w = Add();
				Ui.Type(w, "txtProposed", "kept");
				// Closing writes the text boxes back into the requirement object, which is read
				// after the window has gone.
				w.Close();
				Assert.Equal("kept", w.Req.Proposed);
				Assert.Empty(Ui.Windows(main));
			});
		}

		[Fact]
		public void Section_keys_switch_the_active_window()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				frmReq w = Add();
				TabControl tabs = Ui.Get<TabControl>(w, "tabs");
				// Each section menu item selects the matching tab of the active window;
				// mnuInformation maps to tabInfo.
				Ui.Click(main, "mnuDiscussion");
				Assert.Equal("tabDiscussion", tabs.SelectedTab.Name);
				Ui.Click(main, "mnuApproved");
				Assert.Equal("tabApproved", tabs.SelectedTab.Name);
				Ui.Click(main, "mnuInformation");
				Assert.Equal("tabInfo", tabs.SelectedTab.Name);
				Ui.Click(main, "mnuProposed");
				Assert.Equal("tabProposed", tabs.SelectedTab.Name);
			});
		}

		[Fact]
		public void Copy_cut_and_paste_act_on_the_selection_through_the_clipboard()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				frmReq w = Add();
				TextBox proposed = Ui.Get<TextBox>(w, "txtProposed");
				TextBox discussion = Ui.Get<TextBox>(w, "txtDiscussion");
				proposed.Text = "hello world";
				// Selects "hello", characters 0 to 4; copying must leave the source text as it is.
				proposed.Select(0, 5);
				Ui.Click(main, "mnuCopy");
				Ui.Click(main, "mnuDiscussion");
				Ui.Click(main, "mnuPaste");
				Assert.Equal("hello", discussion.Text);
				Assert.Equal("hello world", proposed.Text);

				Ui.Click(main, "mnuProposed");
				// Selects " world", six characters including the space, so cutting leaves "hello".
				proposed.Select(5, 6);
				Ui.Click(main, "mnuCut");
				Assert.Equal("hello", proposed.Text);
				Ui.Click(main, "mnuDiscussion");
				// An empty selection at offset 5 puts the caret after "hello", so the paste
				// appends and gives "hello world".
				discussion.Select(5, 0);
				Ui.Click(main, "mnuPaste");
				Assert.Equal("hello world", discussion.Text);
			});
		}

		[Fact]
		public void Open_requirements_opens_a_window_for_each_requirement_of_the_feature()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				Add();
				Add();
				Ui.Click(main, "mnuCloseAll");
				Assert.Empty(Ui.Windows(main));
				Ui.Select(main, 0, 0);
				Ui.Click(main, "mnuViewOpen");
				// Sorted, because the order in which the windows open is not what is being
				// checked.
				Assert.Equal(new[] { "R:3", "R:4" }, Ui.Windows(main).Select(w => w.Text).OrderBy(t => t));
			});
		}

		[Fact]
		public void Approve_and_unapprove_set_every_requirement_below_and_the_open_windows_follow()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				frmReq w = Add();
				Add();
				Ui.Select(main, 0, 0);
				// Approving a feature asks for confirmation first; answering Yes approves every
				// requirement below it, and the open window switches to its approved tab.
				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuAuthorise");
				Assert.True(Ui.Get<RadioButton>(w, "rdoApproved").Checked);
				Assert.Equal("tabApproved", Ui.Get<TabControl>(w, "tabs").SelectedTab.Name);
				Assert.All(Reqs(), r => Assert.True(r.IsApproved()));

				// Answering No changes nothing.
				Ui.Select(main);
				Ui.Answer(Ui.No);
				Ui.Click(main, "mnuUnauthorise");
				Assert.All(Reqs(), r => Assert.True(r.IsApproved()));

				// Path 0 is the component; unapproving there reaches both requirements, and the
				// window moves back to its proposed tab.
				Ui.Select(main, 0);
				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuUnauthorise");
				Assert.True(Ui.Get<RadioButton>(w, "rdoProposed").Checked);
				Assert.Equal("tabProposed", Ui.Get<TabControl>(w, "tabs").SelectedTab.Name);
				Assert.All(Reqs(), r => Assert.False(r.IsApproved()));

				// A single requirement is changed without a question.
				Ui.Select(main, 0, 0, 1);
				Ui.Click(main, "mnuAuthorise");
				// Sorted by key: R:3 stays unapproved, while R:4, the one just selected, is
				// approved.
				Assert.Equal(new[] { false, true }, Reqs().OrderBy(r => r.Key).Select(r => r.IsApproved()));
			});
		}

		[Fact]
		public void Window_menu_arranges_and_closes_the_requirement_windows()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				frmReq a = Add();
				frmReq b = Add();
				// Tiled vertically the windows sit side by side with the same Top; tiled
				// horizontally they stack with the same Left; cascading offsets both.
				Ui.Click(main, "mnuTileVertical");
				Assert.Equal(a.Top, b.Top);
				Assert.NotEqual(a.Left, b.Left);
				Ui.Click(main, "mnuTileHorizontal");
				Assert.Equal(a.Left, b.Left);
				Assert.NotEqual(a.Top, b.Top);
				Ui.Click(main, "mnuCascade");
				Assert.NotEqual(a.Left, b.Left);
				Assert.NotEqual(a.Top, b.Top);
				Ui.Click(main, "mnuCloseAll");
				Assert.Empty(Ui.Windows(main));
			});
		}

		/// <summary>
		/// Reaches feature F:2 under component C:1 in the document model and copies its
		/// requirements into a list.
		/// </summary>
		System.Collections.Generic.IEnumerable<clsRequirement> Reqs()
		{
			clsFeature f = (clsFeature)((clsComponent)main.Document.Components["C:1"]).Features["F:2"];
			return f.Reqs.Values.Cast<clsRequirement>().ToList();
		}
	}
}
