// Stand-in for the report engine (DataDynamics.ActiveReports): own code written from the project's
// callers. The report reads its layout, collects its records and lays them out in pages of text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace DataDynamics.ActiveReports
{
	/// <summary>
	/// A report: sections and controls read from a layout resource, fields filled record by record
	/// through FetchData, and Run, which lays the records out in the pages of Document.
	/// </summary>
	public class ActiveReport
	{
		public delegate void FetchEventHandler(object sender, FetchEventArgs eArgs);

		/// <summary>
		/// EOF starts true, so a fetch that fills no record ends the data.
		/// </summary>
		public class FetchEventArgs : EventArgs
		{
			private bool bEOF = true;
			public bool EOF
			{
				get { return bEOF; }
				set { bEOF = value; }
			}
		}

		public event EventHandler DataInitialize;
		public event FetchEventHandler FetchData;

		/// <summary>
		/// Lines on a page, page header and page footer included.
		/// </summary>
		public const int LinesPerPage = 60;
		/// <summary>
		/// Characters on a line; a longer line wraps at a space.
		/// </summary>
		public const int LineWidth = 80;

		private SectionCollection sections = new SectionCollection();
		private FieldCollection fields = new FieldCollection();
		private Document document = new Document();

		// State of the layout while Run lays out the pages.
		private List<Page> pages;
		private Page page;
		private Dictionary<string, string> pageValues;
		private int pageCount;

		public SectionCollection Sections
		{
			get { return sections; }
		}

		public FieldCollection Fields
		{
			get { return fields; }
		}

		public Document Document
		{
			get { return document; }
		}

		/// <summary>
		/// Reads the layout resource of that name from the type's assembly: a Report element holding
		/// one element per section (named after its section class), each holding its TextBox and Label
		/// elements.
		/// </summary>
		public void LoadLayout(Type type, string resourceName)
		{
			XmlDocument layout = new XmlDocument();
			using (Stream s = type.Assembly.GetManifestResourceStream(resourceName))
			{
				layout.Load(s);
			}
			sections.Clear();
			foreach (XmlElement e in layout.DocumentElement.SelectNodes("*"))
			{
				Section section;
				switch (e.LocalName)
				{
					case "ReportHeader" : section = new ReportHeader(); break;
					case "PageHeader" : section = new PageHeader(); break;
					case "GroupHeader" : section = new GroupHeader(); break;
					case "Detail" : section = new Detail(); break;
					case "GroupFooter" : section = new GroupFooter(); break;
					case "PageFooter" : section = new PageFooter(); break;
					case "ReportFooter" : section = new ReportFooter(); break;
					default : throw new XmlException("Unknown section " + e.LocalName);
				}
				section.Name = e.GetAttribute("Name");
				if (section is GroupHeader) ((GroupHeader)section).DataField = e.GetAttribute("DataField");
				foreach (XmlElement c in e.SelectNodes("*"))
				{
					ReportControl control;
					if (c.LocalName == "Label")
					{
						Label label = new Label();
						label.Text = c.GetAttribute("Text");
						control = label;
					}
					else
					{
						TextBox box = new TextBox();
						box.DataField = c.GetAttribute("DataField");
						box.Summary = c.GetAttribute("Summary");
						control = box;
					}
					control.Name = c.GetAttribute("Name");
					control.Top = int.Parse(c.GetAttribute("Top"));
					control.Left = int.Parse(c.GetAttribute("Left"));
					section.Controls.Add(control);
				}
				sections.Add(section);
			}
		}

		/// <summary>
		/// Raises DataInitialize, then FetchData until EOF, and lays the records out in the pages of
		/// Document.
		/// </summary>
		public void Run()
		{
			if (DataInitialize != null) DataInitialize(this, EventArgs.Empty);
			List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
			while (true)
			{
				FetchEventArgs e = new FetchEventArgs();
				if (FetchData != null) FetchData(this, e);
				if (e.EOF) break;
				records.Add(fields.GetValues());
			}
			// The page count is known only once the pages are laid out, so they are laid out twice.
			int count = Layout(records, 0).Count;
			document.Pages.Clear();
			document.Pages.AddRange(Layout(records, count));
		}

		private List<Page> Layout(List<Dictionary<string, string>> records, int count)
		{
			pages = new List<Page>();
			page = null;
			pageCount = count;
			List<GroupHeader> groups = sections.OfType<GroupHeader>().ToList();
			Dictionary<string, string> previous = null;
			Write(sections.OfType<ReportHeader>().FirstOrDefault(), records.Count > 0 ? records[0] : fields.GetValues());
			foreach (Dictionary<string, string> record in records)
			{
				// The outermost group whose value changes; the groups inside it start again too.
				int changed = 0;
				if (previous != null)
				{
					while (changed < groups.Count && Value(previous, groups[changed].DataField) == Value(record, groups[changed].DataField))
						changed++;
					CloseGroups(groups.Count, changed, previous);
				}
				for (int i = changed; i < groups.Count; i++)
					Write(groups[i], record);
				Write(sections.OfType<Detail>().FirstOrDefault(), record);
				previous = record;
			}
			if (previous == null) previous = fields.GetValues();
			else CloseGroups(groups.Count, 0, previous);
			Write(sections.OfType<ReportFooter>().FirstOrDefault(), previous);
			if (page == null) NewPage(previous);
			ClosePage();
			return pages;
		}

		/// <summary>
		/// Writes the footers of the groups from the innermost one out to the group at index outer.
		/// The group footers stand in the layout from the innermost group out.
		/// </summary>
		private void CloseGroups(int groupCount, int outer, Dictionary<string, string> values)
		{
			List<GroupFooter> footers = sections.OfType<GroupFooter>().ToList();
			for (int i = groupCount - 1; i >= outer; i--)
			{
				int f = groupCount - 1 - i;
				if (f < footers.Count) Write(footers[f], values);
			}
		}

		private void Write(Section section, Dictionary<string, string> values)
		{
			int footer = Render(sections.OfType<PageFooter>().FirstOrDefault(), values).Count;
			foreach (string line in Render(section, values))
			{
				if (page == null || page.Lines.Count + footer >= LinesPerPage)
				{
					if (page != null) ClosePage();
					NewPage(values);
				}
				page.Lines.Add(line);
				pageValues = values;
			}
		}

		private void NewPage(Dictionary<string, string> values)
		{
			page = new Page();
			pages.Add(page);
			pageValues = values;
			page.Lines.AddRange(Render(sections.OfType<PageHeader>().FirstOrDefault(), values));
		}

		/// <summary>
		/// Fills the page with blank lines and puts the page footer at its foot.
		/// </summary>
		private void ClosePage()
		{
			List<string> footer = Render(sections.OfType<PageFooter>().FirstOrDefault(), pageValues);
			while (page.Lines.Count + footer.Count < LinesPerPage)
				page.Lines.Add("");
			page.Lines.AddRange(footer);
		}

		/// <summary>
		/// The lines of a section: the visible controls that share a Top make one row, ordered by
		/// Left and joined by a space; a row with no text makes no line.
		/// </summary>
		private List<string> Render(Section section, Dictionary<string, string> values)
		{
			List<string> lines = new List<string>();
			if (section == null) return lines;
			foreach (IGrouping<int, ReportControl> row in section.Controls.Where(c => c.Visible).GroupBy(c => c.Top).OrderBy(r => r.Key))
			{
				string text = string.Join(" ", row.OrderBy(c => c.Left).Select(c => Text(c, values)).Where(t => t != ""));
				if (text == "") continue;
				foreach (string part in text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
					Wrap(part.Replace("\r", ""), lines);
			}
			return lines;
		}

		private string Text(ReportControl control, Dictionary<string, string> values)
		{
			if (control is Label) return ((Label)control).Text;
			TextBox box = (TextBox)control;
			if (box.Summary == "PageNumber") return pages.Count.ToString();
			if (box.Summary == "PageCount") return pageCount.ToString();
			return Value(values, box.DataField);
		}

		private static string Value(Dictionary<string, string> values, string field)
		{
			string value;
			if (values.TryGetValue(field, out value)) return value;
			return "";
		}

		private static void Wrap(string line, List<string> lines)
		{
			while (line.Length > LineWidth)
			{
				int cut = line.LastIndexOf(' ', LineWidth);
				if (cut <= 0) cut = LineWidth;
				lines.Add(line.Substring(0, cut));
				line = line.Substring(cut).TrimStart(' ');
			}
			lines.Add(line);
		}
	}

	public class Field
	{
		private string sName;
		private object oValue;

		public Field(string name)
		{
			sName = name;
		}

		public string Name
		{
			get { return sName; }
		}

		public object Value
		{
			get { return oValue; }
			set { oValue = value; }
		}
	}

	public class FieldCollection
	{
		private Dictionary<string, Field> fields = new Dictionary<string, Field>();

		public Field Add(string name)
		{
			Field f = new Field(name);
			fields[name] = f;
			return f;
		}

		public Field this[string name]
		{
			get { return fields[name]; }
		}

		/// <summary>
		/// The fields' current values as text, null as "".
		/// </summary>
		internal Dictionary<string, string> GetValues()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (Field f in fields.Values)
				values[f.Name] = Convert.ToString(f.Value);
			return values;
		}
	}
}
