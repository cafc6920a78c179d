/*
 * Builds a document through the main window's menus and dialogs, then drives the preview control
 * form to preview, view, print and export it, checking the viewer's page text, the printed file or
 * the exported files. Preview ties the steps together: it clicks a menu item, finds the single
 * open control form, checks its title, applies option changes, queues an answer that reads the
 * viewer and closes it, and then presses OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataDynamics.ActiveReports.Viewer;
using Xunit;

namespace rwb.Tests
{
	/// <summary>View, print preview, print and export through the report.</summary>
	public class ReportTests : UiTest
	{
		/// <summary>
		/// A new name for each test instance, "Spec" plus the first eight hex digits of a GUID, so
		/// each test's title is its own and the print file named after it does not clash with
		/// another test's.
		/// </summary>
		string name = "Spec" + Guid.NewGuid().ToString("N").Substring(0, 8);

		/// <summary>
		/// The document: components "(Unfiled)" and "Billing", a requirement in each, the first
		/// added by a reviewer (Level 1) and the second by an author (Level 2).
		/// </summary>
		void Build()
		{
			Ui.Select(main);
			// Each answer is queued before the click that opens its dialog; the click at the next
			// Ui.Click consumes it, and Run fails if an answer is left over.
			Ui.Answer(f =>
			{
				Ui.Type(f, "txtName", name);
				Ui.Type(f, "txtAuthor", "Ann");
				Ui.Type(f, "txtComment", "Draft for review");
				Ui.Accept(f);
			});
			Ui.Click(main, "mnuEditSelected");
			Ui.Answer(f =>
			{
				Ui.Type(f, "txtName", "Billing");
				Ui.Accept(f);
			});
			Ui.Click(main, "mnuAddComponent");
			// Path 0,0 is the first component's first feature; keys come from one counter across
			// components, features and requirements, so these become Requirement5 and
			// Requirement6.
			Ui.Select(main, 0, 0);
			Ui.Click(main, "mnuAddReq");
			Ui.Type(main.ActiveMdiChild, "txtProposed", "Users log in");
			// The second requirement is added at Level 2, so only the first one should read "Added
			// by reviewer"; the level is set back to 1 afterwards.
			main.Level = 2;
			Ui.Select(main, 1, 0);
			Ui.Click(main, "mnuAddReq");
			Ui.Type(main.ActiveMdiChild, "txtProposed", "Bills are sent");
			main.Level = 1;
			Ui.Click(main, "mnuCloseAll");
		}

		/// <summary>Opens the control from a menu item, presses OK and returns the previewed text.</summary>
		string Preview(string item, string mode, Action<Form> options = null)
		{
			Ui.Click(main, item);
			frmPreviewControl control = Application.OpenForms.OfType<frmPreviewControl>().Single();
			Assert.Equal(mode, control.Text);
			if (options != null) options(control);
			string text = null;
			// Queued before OK is pressed, because the viewer opens as a modal form during that
			// press.
			Ui.Answer(f =>
			{
				// Every line of every page is joined with newlines, so expectations that span
				// lines, such as "Comment:\nDraft for review", match as one string.
				text = string.Join("\n", Ui.Get<Viewer>(f, "viewer").Document.Pages.SelectMany(p => p.Lines));
				// Closing the viewer lets the OK press return.
				f.Close();
			});
			Ui.Press(control, "cmdOK");
			control.Close();
			return text;
		}

		[Fact]
		public void Print_preview_shows_the_numbered_document_with_its_footer()
		{
			Ui.Do(() =>
			{
				Build();
				// A reviewer's own changes to the options give way to the "For review" style.
				string text = Preview("mnuPreview", "Print preview", c => Ui.Get<CheckBox>(c, "chkFooterTotal").Checked = false);
				string[] expected = { name, "Author: Ann", "Creation date: " + main.Document.Creation, "Comment:\nDraft for review",
					"1. (Unfiled)", "1.1. Feature2", "1.1.1. Requirement5", "Proposed text:\nUsers log in", "Added by reviewer",
					"2. Billing", "2.1. Feature4", "2.1.1. Requirement6", "Bills are sent", "Page 1 of 1 For review" };
				// Searches in order: each part must start after the end of the previous match, so
				// a part found at 300 with length 10 moves the next search to 310 and the order is
				// checked as well as the presence.
				int at = 0;
				foreach (string part in expected)
				{
					int found = text.IndexOf(part, at);
					Assert.True(found >= 0, "'" + part + "' after " + at + " in:\n" + text);
					at = found + part.Length;
				}
				// Only the requirement a reviewer added says so.
				Assert.Single(Regex.Matches(text, "Added by reviewer"));
			});
		}

		[Fact]
		public void An_author_can_untick_the_total_pages_and_leave_out_bracketed_components()
		{
			Ui.Do(() =>
			{
				Build();
				// As an author the unticked options take effect, unlike the reviewer case in the
				// first test.
				main.Level = 2;
				string text = Preview("mnuPreview", "Print preview", c =>
				{
					Ui.Get<CheckBox>(c, "chkFooterTotal").Checked = false;
					Ui.Get<CheckBox>(c, "chkCompBrackets").Checked = false;
				});
				Assert.Contains("Page 1 Initial draft", text);
				Assert.DoesNotContain(" of ", text);
				// Leaving out the bracketed "(Unfiled)" component drops its requirement and
				// renumbers Billing as 1.
				Assert.DoesNotContain("Requirement5", text);
				Assert.Contains("1. Billing", text);
			});
		}

		[Fact]
		public void View_document_component_and_feature_show_only_that_part()
		{
			Ui.Do(() =>
			{
				Build();
				Ui.Select(main);
				string document = Preview("mnuViewDocument", "View document");
				Assert.Contains("Requirement5", document);
				Assert.Contains("Requirement6", document);

				// Path 1 is the Billing component; its view numbers from 1, so Requirement6
				// becomes 1.1.1.
				Ui.Select(main, 1);
				string component = Preview("mnuViewComponent", "View component");
				Assert.Contains("Billing", component);
				Assert.Contains("1.1.1. Requirement6", component);
				Assert.Contains("Component view", component);
				Assert.DoesNotContain("Requirement5", component);

				Ui.Select(main, 0, 0);
				string feature = Preview("mnuViewFeature", "View feature");
				Assert.Contains("Requirement5", feature);
				Assert.DoesNotContain("Requirement6", feature);
			});
		}

		[Fact]
		public void Print_sends_the_pages_to_the_printer()
		{
			Ui.Do(() =>
			{
				Build();
				// The test expects the printed output in a temp file named after the document; it
				// is deleted once read.
				string printed = Path.Combine(Path.GetTempPath(), name + ".prn");
				Ui.Click(main, "mnuPrint");
				frmPreviewControl control = Application.OpenForms.OfType<frmPreviewControl>().Single();
				Ui.Press(control, "cmdOK");
				control.Close();
				string text = File.ReadAllText(printed);
				File.Delete(printed);
				Assert.Contains("1.1.1. Requirement5", text);
				Assert.Contains("Users log in", text);
				Assert.Contains("2.1.1. Requirement6", text);
			});
		}

		[Fact]
		public void Export_writes_each_format_and_names_the_file_and_cancel_writes_nothing()
		{
			Ui.Do(() =>
			{
				Build();
				string dir = Ui.Dir();
				Ui.Click(main, "mnuFileExport");
				frmPreviewControl control = Application.OpenForms.OfType<frmPreviewControl>().Single();
				string[] types = { "rtf", "pdf", "txt", "xls", "tif", "htm" };
				List<string> messages = new List<string>();
				for (int i = 0; i < types.Length; i++)
				{
					// File type i + 1 sets the dialog's type list to index i, so the order of
					// types must follow that list: for example, i = 2 picks index 2, "txt".
					Ui.Answer(Ui.File(Path.Combine(dir, "out." + types[i]), i + 1));
					Ui.Answer(Ui.Message(messages));
					Ui.Press(control, "cmdOK");
					Assert.Equal("Document exported to '" + Path.Combine(dir, "out." + types[i]) + "'", messages.Last());
				}
				string Read(string type) { return File.ReadAllText(Path.Combine(dir, "out." + type)); }
				Assert.StartsWith("{\\rtf1", Read("rtf"));
				Assert.Contains("Users log in", Read("rtf"));
				Assert.StartsWith("%PDF", Read("pdf"));
				Assert.Contains("(Users log in)", Read("pdf"));
				Assert.Contains("/Author (Ann)", Read("pdf"));
				Assert.Contains("Page 1 For review", Read("txt"));
				Assert.Contains("Bills are sent", Read("xls"));
				Assert.Contains("<title>" + name + "</title>", Read("htm"));
				Assert.Contains("Bills are sent", Read("htm"));
				// The TIFF page is expected to be portrait, taller than it is wide.
				using (Image image = Image.FromFile(Path.Combine(dir, "out.tif")))
					Assert.True(image.Height > image.Width);

				// A cancelled save dialog must add no message and no file, so both counts stay at
				// six.
				Ui.Answer(Ui.Cancel);
				Ui.Press(control, "cmdOK");
				Assert.Equal(6, messages.Count);
				Assert.Equal(6, Directory.GetFiles(dir).Length);
				control.Close();
			});
		}
	}
}
