// Stand-in for the report engine (DataDynamics.ActiveReports): own code written from the project's
// callers. The viewer control that shows a document's pages.
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.ActiveReports.Viewer
{
	/// <summary>
	/// Shows the pages of Document one under the other, white on grey, scrolling when they do not
	/// fit.
	/// </summary>
	public class Viewer : UserControl
	{
		private const int Gap = 16;
		private Document document;

		public Viewer()
		{
			AutoScroll = true;
			BackColor = Color.Gray;
			DoubleBuffered = true;
		}

		public Document Document
		{
			get { return document; }
			set
			{
				document = value;
				int count = document == null ? 0 : document.Pages.Count;
				AutoScrollMinSize = new Size(Page.Width + 2 * Gap, count * (Page.Height + Gap) + Gap);
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (document == null) return;
			for (int i = 0; i < document.Pages.Count; i++)
			{
				Rectangle r = new Rectangle(AutoScrollPosition.X + Gap, AutoScrollPosition.Y + Gap + i * (Page.Height + Gap), Page.Width, Page.Height);
				if (r.IntersectsWith(e.ClipRectangle)) document.Pages[i].Draw(e.Graphics, r.X, r.Y);
			}
		}
	}
}
