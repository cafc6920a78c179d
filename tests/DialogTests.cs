/*
 * Drives the application's dialogs through the Ui helper against the main window kept by UiTest.
 * Each test checks the tree outline, status line and document objects that a dialog leaves behind.
 * Each test runs its steps inside Ui.Do, and wherever a dialog is expected, its answer is handed
 * to Ui.Answer before the click that shows it. Fill builds an answer that records what each box
 * showed before typing, so a test can check the defaults and the values a dialog loads. The
 * expected item numbers run on across components, features and requirements, as in Component3
 * followed by Feature4 and Requirement5.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace rwb.Tests
{
	/// <summary>The dialogs.</summary>
	public class DialogTests : UiTest
	{
		/// <summary>Fills the named boxes of the dialog, then presses OK.</summary>
		static Action<Form> Fill(Dictionary<string, string> seen, params string[] boxesAndTexts)
		{
			// The answer reads boxesAndTexts in pairs, box name then text, so it must hold an even
			// count; each box's old text is stored under its name before being overwritten, and a
			// later Fill on the same dictionary replaces earlier entries.
			return f =>
			{
				for (int i = 0; i < boxesAndTexts.Length; i += 2)
				{
					seen[boxesAndTexts[i]] = Ui.Get<Control>(f, boxesAndTexts[i]).Text;
					Ui.Type(f, boxesAndTexts[i], boxesAndTexts[i + 1]);
				}
				// OK is pressed only after every pair is typed, so the dialog takes all the values
				// together.
				Ui.Accept(f);
			};
		}

		[Fact]
		public void Edit_document_keeps_the_edits_on_ok_and_drops_them_on_cancel()
		{
			Ui.Do(() =>
			{
				Dictionary<string, string> seen = new Dictionary<string, string>();
				// With no indices the selection is the document node itself, so Edit selected
				// opens the document's dialog; its name becomes the text of the top tree node.
				Ui.Select(main);
				Ui.Answer(Fill(seen, "txtName", "Spec", "txtAuthor", "Ann", "txtComment", "First draft"));
				Ui.Click(main, "mnuEditSelected");
				// A new document is named Untitled, which the name box showed before Fill typed
				// over it.
				Assert.Equal("Untitled", seen["txtName"]);
				Assert.Equal("Spec", Ui.Tree(main).Nodes[0].Text);
				Assert.Equal("Ann", main.Document.Author);
				Assert.Equal("First draft", main.Document.Comment);

				// The second answer checks the creation box against the stored Creation value,
				// then types a name and cancels; the name must stay Spec on both the tree and the
				// document.
				Ui.Answer(f =>
				{
					Assert.Equal(main.Document.Creation, Ui.Get<Control>(f, "txtCreation").Text);
					Ui.Type(f, "txtName", "Other");
					Ui.Dismiss(f);
				});
				// cmnuEdit reaches the same dialog through the context menu item.
				Ui.Click(main, "cmnuEdit");
				Assert.Equal("Spec", Ui.Tree(main).Nodes[0].Text);
				Assert.Equal("Spec", main.Document.Name);
			});
		}

		[Fact]
		public void Add_component_opens_its_dialog_and_edit_changes_it()
		{
			Ui.Do(() =>
			{
				Dictionary<string, string> seen = new Dictionary<string, string>();
				Ui.Answer(Fill(seen, "txtName", "Billing", "txtComment", "money", "txtGeneralText", "All about bills"));
				Ui.Click(main, "mnuAddComponent");
				// The default name Component3 follows the document's C:1 and F:2; the component
				// comes with its own Feature4, so the outline and the counts each gain one
				// component and one feature.
				Assert.Equal("Component3", seen["txtName"]);
				Assert.Equal("Untitled\n (Unfiled)\n  Feature2\n Billing\n  Feature4", Ui.Outline(main));
				Assert.Equal("Comps: 2 Feats: 2 Reqs: 0", Ui.Status(main));
				// Components are keyed by a letter and the item number, so Component3 is found
				// under C:3.
				clsComponent c = (clsComponent)main.Document.Components["C:3"];
				Assert.Equal("All about bills", c.GeneralText);

				Ui.Select(main, 1);
				// seen is reused, so the values read here replace those from the add dialog;
				// txtComment still reading money shows the comment was stored.
				Ui.Answer(Fill(seen, "txtName", "Invoicing", "txtComment", "money"));
				Ui.Click(main, "mnuEditSelected");
				Assert.Equal("Billing", seen["txtName"]);
				Assert.Equal("money", seen["txtComment"]);
				Assert.Equal("Invoicing", Ui.Tree(main).Nodes[0].Nodes[1].Text);
				Assert.Equal("Invoicing", c.Name);
			});
		}

		[Fact]
		public void Add_feature_puts_a_new_feature_under_the_component_and_edit_changes_it()
		{
			Ui.Do(() =>
			{
				Dictionary<string, string> seen = new Dictionary<string, string>();
				// Path 0, 0 is Feature2, so adding a feature with a feature selected puts the new
				// one beside it under (Unfiled).
				Ui.Select(main, 0, 0);
				Ui.Answer(Fill(seen, "txtName", "Export", "txtGeneralText", "to files"));
				Ui.Click(main, "mnuAddFeature");
				Assert.Equal("Feature3", seen["txtName"]);
				Assert.Equal("Untitled\n (Unfiled)\n  Feature2\n  Export", Ui.Outline(main));
				Assert.Equal("Comps: 1 Feats: 2 Reqs: 0", Ui.Status(main));

				// Only the general text and comment are typed; the name stays Export, and the
				// general text read back is what the add dialog stored.
				Ui.Select(main, 0, 1);
				Ui.Answer(Fill(seen, "txtGeneralText", "to files", "txtComment", "later"));
				Ui.Click(main, "mnuEditSelected");
				Assert.Equal("to files", seen["txtGeneralText"]);
				// The new feature is F:3 under C:1, the same number as its default name Feature3.
				clsFeature f = (clsFeature)((clsComponent)main.Document.Components["C:1"]).Features["F:3"];
				Assert.Equal("later", f.Comment);
				Assert.Equal("Export", f.Name);
			});
		}

		[Fact]
		public void Add_feature_on_a_requirement_puts_the_new_feature_under_its_component()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				// This adds Requirement3 under Feature2 in a window of its own, so no dialog
				// answer is needed.
				Ui.Click(main, "mnuAddReq");
				Ui.Select(main, 0, 0);
				// With the requirement selected, the new feature still goes to the requirement's
				// component, beside Feature2, and takes number 4.
				Ui.Select(main, 0, 0, 0);
				Ui.Answer(Fill(new Dictionary<string, string>(), "txtName", "Export"));
				Ui.Click(main, "mnuAddFeature");
				Assert.Equal("Untitled\n (Unfiled)\n  Feature2\n   Requirement3\n  Export", Ui.Outline(main));
				Assert.Equal("Comps: 1 Feats: 2 Reqs: 1", Ui.Status(main));
				Assert.Equal("Export", ((clsFeature)((clsComponent)main.Document.Components["C:1"]).Features["F:4"]).Name);
			});
		}

		[Fact]
		public void Move_to_moves_a_requirement_to_another_feature_and_a_feature_to_another_component_through_a_file()
		{
			Ui.Do(() =>
			{
				// Cancelling the component dialog still adds Component3 with its Feature4, as the
				// outline below shows.
				Ui.Answer(Ui.Dismiss);
				Ui.Click(main, "mnuAddComponent");
				Ui.Select(main, 0, 0);
				Ui.Click(main, "mnuAddReq");
				Ui.Select(main, 0, 0, 0);
				// Cancelling Move to leaves Requirement5 under Feature2.
				Ui.Answer(Ui.Dismiss);
				Ui.Click(main, "mnuMoveTo");
				Assert.Equal("Untitled\n (Unfiled)\n  Feature2\n   Requirement5\n Component3\n  Feature4", Ui.Outline(main));

				List<string> targets = null;
				Ui.Select(main, 0, 0, 0);
				Ui.Answer(f =>
				{
					ListBox list = Ui.Get<ListBox>(f, "lstTargets");
					targets = list.Items.Cast<string>().ToList();
					// For a requirement the targets are every feature as component / feature, its
					// own Feature2 included; index 1 is Feature4 under Component3.
					list.SelectedIndex = 1;
					Ui.Accept(f);
				});
				Ui.Click(main, "mnuMoveTo");
				Assert.Equal(new[] { "(Unfiled) / Feature2", "Component3 / Feature4" }, targets);
				clsFeature f4 = (clsFeature)((clsComponent)main.Document.Components["C:3"]).Features["F:4"];
				// The moved requirement's Parent is now Feature4, and Feature2 keeps no
				// requirements.
				Assert.Same(f4, ((clsRequirement)f4.Reqs["R:5"]).Parent);
				Assert.Empty(((clsFeature)((clsComponent)main.Document.Components["C:1"]).Features["F:2"]).Reqs);

				Ui.Select(main, 1, 0);
				Ui.Answer(f =>
				{
					ListBox list = Ui.Get<ListBox>(f, "lstTargets");
					targets = list.Items.Cast<string>().ToList();
					// For a feature the targets are the components, its own Component3 included;
					// index 0 moves Feature4 and its requirement to (Unfiled), leaving Component3
					// empty.
					list.SelectedIndex = 0;
					Ui.Accept(f);
				});
				Ui.Click(main, "mnuMoveTo");
				Assert.Equal(new[] { "(Unfiled)", "Component3" }, targets);
				string moved = "Untitled\n (Unfiled)\n  Feature2\n  Feature4\n   Requirement5\n Component3";
				Assert.Equal(moved, Ui.Outline(main));
				Assert.Equal("Comps: 2 Feats: 2 Reqs: 1", Ui.Status(main));

				// Saving, starting a new document with Yes to the prompt and reopening checks that
				// both moves reach the file.
				string file = Path.Combine(Ui.Dir(), "moved.rwb");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileSave");
				Ui.Answer(Ui.Yes);
				Ui.Click(main, "mnuFileNew");
				Ui.Answer(Ui.File(file));
				Ui.Click(main, "mnuFileOpen");
				Assert.Equal(moved, Ui.Outline(main));
			});
		}

		[Fact]
		public void Find_counts_and_colours_the_matches_opens_them_and_clears_the_old_colours()
		{
			Ui.Do(() =>
			{
				Ui.Select(main, 0, 0);
				Ui.Click(main, "mnuAddReq");
				// Each new requirement becomes the active child window, so R:3 gets Fast Speed in
				// Proposed, R:4 gets what speed? in Discussion, and R:5 gets neither.
				Ui.Type(main.ActiveMdiChild, "txtProposed", "Fast Speed");
				Ui.Click(main, "mnuAddReq");
				Ui.Type(main.ActiveMdiChild, "txtDiscussion", "what speed?");
				Ui.Click(main, "mnuAddReq");
				// Closing the windows first lets the check below see only the windows that Find
				// opens.
				Ui.Click(main, "mnuCloseAll");
				TreeNodeCollection reqs = Ui.Tree(main).Nodes[0].Nodes[0].Nodes[0].Nodes;

				List<string> counts = new List<string>();
				Ui.Answer(f =>
				{
					Ui.Type(f, "txtFind", "speed");
					Ui.Press(f, "cmdFind");
					counts.Add(Ui.Get<Label>(f, "lblCount").Text);
					Assert.Equal(Color.Red, reqs[0].ForeColor);
					Assert.Equal(Color.Red, reqs[1].ForeColor);
					Assert.NotEqual(Color.Red, reqs[2].ForeColor);
					// With case matching on, speed matches only R:4, so R:3 must lose its red;
					// nowhere then matches nothing and clears R:4 as well.
					Ui.Get<CheckBox>(f, "chkCase").Checked = true;
					Ui.Press(f, "cmdFind");
					counts.Add(Ui.Get<Label>(f, "lblCount").Text);
					Assert.NotEqual(Color.Red, reqs[0].ForeColor);
					Ui.Type(f, "txtFind", "nowhere");
					Ui.Press(f, "cmdFind");
					counts.Add(Ui.Get<Label>(f, "lblCount").Text);
					Assert.NotEqual(Color.Red, reqs[1].ForeColor);
					Ui.Get<CheckBox>(f, "chkCase").Checked = false;
					// The last search, case off with Open checked, opens the two matches; the
					// search text and the Open choice stay on the main window after Cancel.
					Ui.Get<CheckBox>(f, "chkOpen").Checked = true;
					Ui.Type(f, "txtFind", "speed");
					Ui.Press(f, "cmdFind");
					Ui.Dismiss(f);
				});
				Ui.Click(main, "mnuFind");
				Assert.Equal(new[] { "2 item(s) found", "1 item(s) found", "0 item(s) found" }, counts);
				Assert.Equal(new[] { "R:3", "R:4" }, Ui.Windows(main).Select(w => w.Text).OrderBy(t => t));
				Assert.Equal("speed", main.SearchText);
				Assert.True(main.SearchOpen);
			});
		}

		[Fact]
		public void Options_set_the_user_the_level_and_the_tree_colours()
		{
			Ui.Do(() =>
			{
				Ui.Answer(f =>
				{
					Ui.Type(f, "txtUser", "zoe");
					// Index 1 of the level box gives Level 2, at which Delete is enabled and new
					// requirements are not marked as from a reviewer.
					Ui.Get<ComboBox>(f, "cboLevel").SelectedIndex = 1;
					Ui.Get<Panel>(f, "pnlPen").BackColor = Color.Navy;
					Ui.Get<Panel>(f, "pnlBoard").BackColor = Color.Linen;
					Ui.Accept(f);
				});
				Ui.Click(main, "mnuOptions");
				Assert.Equal(2, main.Level);
				Assert.Equal(Color.Navy.ToArgb(), Ui.Tree(main).ForeColor.ToArgb());
				Assert.Equal(Color.Linen.ToArgb(), Ui.Tree(main).BackColor.ToArgb());
				Ui.Select(main, 0, 0);
				Assert.True(Ui.Get<MenuItem>(main, "mnuDelete").Enabled);
				Ui.Click(main, "mnuAddReq");
				// The new requirement takes its author from the user typed above.
				Assert.Equal("zoe", ((frmReq)main.ActiveMdiChild).Req.Author);
				Assert.False(((frmReq)main.ActiveMdiChild).Req.FromReviewer);

				Ui.Answer(f =>
				{
					// Cancelling drops the typed user, so the earlier one stays.
					Ui.Type(f, "txtUser", "nobody");
					Ui.Dismiss(f);
				});
				Ui.Click(main, "mnuOptions");
				Assert.Equal("zoe", main.User);

				// Restarting shows the user and board colour were stored; the colours are then set
				// to black and white so later starts do not inherit them.
				Ui.Stop(main);
				main = Ui.Start();
				Assert.Equal("zoe", main.User);
				Assert.Equal(Color.Linen.ToArgb(), Ui.Tree(main).BackColor.ToArgb());
				main.SetTreePenColour(Color.Black);
				main.SetTreeBoardColour(Color.White);
			});
		}

		[Fact]
		public void About_shows_the_name_and_version_and_help_contents_opens_no_window()
		{
			Ui.Do(() =>
			{
				string name = "", version = "";
				Ui.Answer(f =>
				{
					name = Ui.Get<Label>(f, "lblProduct").Text;
					version = Ui.Get<Label>(f, "lblVersion").Text;
					Ui.Accept(f);
				});
				Ui.Click(main, "mnuHelpAbout");
				Assert.Equal("Requirements Whiteboard", name);
				Assert.StartsWith("Version 1.0", version);
				Ui.Click(main, "mnuHelpContents");
				// Help contents must leave the main window as the only open form.
				Assert.Single(Application.OpenForms.Cast<Form>());
			});
		}
	}
}
