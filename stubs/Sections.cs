// Stand-in for the report engine (DataDynamics.ActiveReports): own code written from the project's
// callers. The sections of a report layout and the controls they hold.
using System.Collections.Generic;

namespace DataDynamics.ActiveReports
{
	/// <summary>
	/// The sections in layout order, also found by name.
	/// </summary>
	public class SectionCollection : List<Section>
	{
		public Section this[string name]
		{
			get { return Find(s => s.Name == name); }
		}
	}

	public class Section
	{
		private string sName = "";
		private List<ReportControl> controls = new List<ReportControl>();

		public string Name
		{
			get { return sName; }
			set { sName = value; }
		}

		/// <summary>
		/// The controls in layout order.
		/// </summary>
		public List<ReportControl> Controls
		{
			get { return controls; }
		}
	}

	public class ReportHeader : Section
	{
	}

	public class PageHeader : Section
	{
	}

	/// <summary>
	/// Printed whenever the value of its DataField changes.
	/// </summary>
	public class GroupHeader : Section
	{
		private string sDataField = "";

		public string DataField
		{
			get { return sDataField; }
			set { sDataField = value; }
		}
	}

	public class Detail : Section
	{
	}

	public class GroupFooter : Section
	{
	}

	public class PageFooter : Section
	{
	}

	public class ReportFooter : Section
	{
	}

	/// <summary>
	/// A control of a section. Controls with the same Top share a line, ordered by Left.
	/// </summary>
	public class ReportControl
	{
		private string sName = "";
		private bool bVisible = true;
		private int nTop;
		private int nLeft;

		public string Name
		{
			get { return sName; }
			set { sName = value; }
		}

		public bool Visible
		{
			get { return bVisible; }
			set { bVisible = value; }
		}

		public int Top
		{
			get { return nTop; }
			set { nTop = value; }
		}

		public int Left
		{
			get { return nLeft; }
			set { nLeft = value; }
		}
	}

	/// <summary>
	/// Shows the value of its DataField, or the page number or page count when Summary is
	/// "PageNumber" or "PageCount".
	/// </summary>
	public class TextBox : ReportControl
	{
		private string sDataField = "";
		private string sSummary = "";

		public string DataField
		{
			get { return sDataField; }
			set { sDataField = value; }
		}

		public string Summary
		{
			get { return sSummary; }
			set { sSummary = value; }
		}
	}

	/// <summary>
	/// Shows its own Text.
	/// </summary>
	public class Label : ReportControl
	{
		private string sText = "";

		public string Text
		{
			get { return sText; }
			set { sText = value; }
		}
	}
}
