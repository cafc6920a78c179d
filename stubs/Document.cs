// Stand-in for the report engine (DataDynamics.ActiveReports): own code written from the project's
// callers. The document a report run produces: its pages of text, and printing.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace DataDynamics.ActiveReports
{
	public class Document
	{
		private string sName = "";
		private List<Page> pages = new List<Page>();

		public string Name
		{
			get { return sName; }
			set { sName = value; }
		}

		public List<Page> Pages
		{
			get { return pages; }
		}

		/// <summary>
		/// Stands in for the printer: writes the pages' text to the file Name + ".prn" in the temp
		/// folder, pages separated by a form feed.
		/// </summary>
		public void Print(bool showPrintDialog, bool showStatusDialog)
		{
			File.WriteAllText(Path.Combine(Path.GetTempPath(), sName + ".prn"), GetText());
		}

		/// <summary>
		/// The pages' lines, each ended by CRLF, pages separated by a form feed.
		/// </summary>
		internal string GetText()
		{
			return string.Join("\f", pages.Select(p => string.Join("\r\n", p.Lines) + "\r\n"));
		}
	}

	public class Page
	{
		// Size of a drawn page in pixels (a letter page at 96 dots per inch), and its text layout.
		internal const int Width = 816;
		internal const int Height = 1056;
		private const int Margin = 48;
		private const int LineHeight = 16;

		private List<string> lines = new List<string>();

		/// <summary>
		/// The lines of the page, top to bottom; blank lines fill it down to the page footer.
		/// </summary>
		public List<string> Lines
		{
			get { return lines; }
		}

		/// <summary>
		/// Draws the page as a white sheet with its text, its top left corner at (left, top).
		/// </summary>
		internal void Draw(Graphics g, int left, int top)
		{
			g.FillRectangle(Brushes.White, left, top, Width, Height);
			g.DrawRectangle(Pens.Black, left, top, Width - 1, Height - 1);
			using (Font font = new Font(FontFamily.GenericSansSerif, 13, GraphicsUnit.Pixel))
			{
				for (int i = 0; i < lines.Count; i++)
					g.DrawString(lines[i], font, Brushes.Black, left + Margin, top + Margin + i * LineHeight);
			}
		}
	}
}
