// Stand-in for the report engine (DataDynamics.ActiveReports): own code written from the project's
// callers. The exporters, each writing a document's pages into a file of its own format.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace DataDynamics.ActiveReports.Export.Rtf
{
	public class RtfExport
	{
		public void Export(Document document, string fileName)
		{
			// Half inch margins and lines of exactly 11 points keep a page of text on one page.
			StringBuilder rtf = new StringBuilder();
			rtf.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fswiss Arial;}}\r\n");
			rtf.Append("\\margl720\\margr720\\margt720\\margb720\\pard\\sl-220\\slmult0\\f0\\fs18\r\n");
			for (int i = 0; i < document.Pages.Count; i++)
			{
				if (i > 0) rtf.Append("\\page\r\n");
				foreach (string line in document.Pages[i].Lines)
					rtf.Append(Escape(line)).Append("\\par\r\n");
			}
			rtf.Append("}\r\n");
			File.WriteAllText(fileName, rtf.ToString(), Encoding.ASCII);
		}

		private static string Escape(string text)
		{
			StringBuilder s = new StringBuilder();
			foreach (char c in text)
			{
				if (c == '\\' || c == '{' || c == '}') s.Append('\\').Append(c);
				else if (c > 127) s.Append("\\u").Append((short)c).Append('?');
				else s.Append(c);
			}
			return s.ToString();
		}
	}
}

namespace DataDynamics.ActiveReports.Export.Pdf
{
	public class PdfOptions
	{
		private string sAuthor = "";
		private string sTitle = "";

		public string Author
		{
			get { return sAuthor; }
			set { sAuthor = value; }
		}

		public string Title
		{
			get { return sTitle; }
			set { sTitle = value; }
		}
	}

	/// <summary>
	/// Writes a PDF 1.4 file: one letter size page per report page, in 10 point Helvetica.
	/// </summary>
	public class PdfExport
	{
		private PdfOptions options = new PdfOptions();

		public PdfOptions Options
		{
			get { return options; }
		}

		public void Export(Document document, string fileName)
		{
			// Objects: 1 catalog, 2 page tree, 3 font, 4 info, then a page and its content for
			// each report page. The file is plain ASCII, so a character is a byte.
			int count = document.Pages.Count;
			StringBuilder pdf = new StringBuilder();
			List<int> offsets = new List<int>();
			pdf.Append("%PDF-1.4\n");
			offsets.Add(pdf.Length);
			pdf.Append("1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
			offsets.Add(pdf.Length);
			pdf.Append("2 0 obj\n<< /Type /Pages /Kids [");
			for (int i = 0; i < count; i++)
				pdf.Append(" ").Append(5 + 2 * i).Append(" 0 R");
			pdf.Append(" ] /Count ").Append(count).Append(" >>\nendobj\n");
			offsets.Add(pdf.Length);
			pdf.Append("3 0 obj\n<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>\nendobj\n");
			offsets.Add(pdf.Length);
			pdf.Append("4 0 obj\n<< /Title ").Append(PdfString(options.Title)).Append(" /Author ").Append(PdfString(options.Author)).Append(" >>\nendobj\n");
			for (int i = 0; i < count; i++)
			{
				StringBuilder content = new StringBuilder("BT /F1 10 Tf 12 TL 36 756 Td\n");
				foreach (string line in document.Pages[i].Lines)
					content.Append(PdfString(line)).Append(" Tj T*\n");
				content.Append("ET");
				offsets.Add(pdf.Length);
				pdf.Append(5 + 2 * i).Append(" 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents ").Append(6 + 2 * i).Append(" 0 R >>\nendobj\n");
				offsets.Add(pdf.Length);
				pdf.Append(6 + 2 * i).Append(" 0 obj\n<< /Length ").Append(content.Length).Append(" >>\nstream\n").Append(content).Append("\nendstream\nendobj\n");
			}
			int xref = pdf.Length;
			pdf.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f \n");
			foreach (int offset in offsets)
				pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
			pdf.Append("trailer\n<< /Size ").Append(offsets.Count + 1).Append(" /Root 1 0 R /Info 4 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
			File.WriteAllText(fileName, pdf.ToString(), Encoding.ASCII);
		}

		/// <summary>
		/// A PDF literal string: ( ) and \ escaped, Latin-1 characters as octal codes, others as ?.
		/// </summary>
		private static string PdfString(string text)
		{
			StringBuilder s = new StringBuilder("(");
			foreach (char c in text ?? "")
			{
				if (c == '(' || c == ')' || c == '\\') s.Append('\\').Append(c);
				else if (c > 255) s.Append('?');
				else if (c > 126 || c < 32) s.Append('\\').Append(System.Convert.ToString(c, 8).PadLeft(3, '0'));
				else s.Append(c);
			}
			return s.Append(")").ToString();
		}
	}
}

namespace DataDynamics.ActiveReports.Export.Text
{
	/// <summary>
	/// Writes the pages' text in Encoding, pages separated by a form feed.
	/// </summary>
	public class TextExport
	{
		private Encoding encoding = Encoding.UTF8;

		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		public void Export(Document document, string fileName)
		{
			File.WriteAllText(fileName, document.GetText(), encoding);
		}
	}
}

namespace DataDynamics.ActiveReports.Export.Xls
{
	/// <summary>
	/// Writes an XML spreadsheet (SpreadsheetML 2003) with one row per line of the pages.
	/// </summary>
	public class XlsExport
	{
		private int nTweak;

		public int Tweak
		{
			get { return nTweak; }
			set { nTweak = value; }
		}

		public void Export(Document document, string fileName)
		{
			const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter w = XmlWriter.Create(fileName, settings))
			{
				w.WriteStartDocument();
				w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				w.WriteStartElement("Workbook", ss);
				w.WriteAttributeString("xmlns", "ss", null, ss);
				w.WriteStartElement("Worksheet");
				w.WriteAttributeString("ss", "Name", ss, "Report");
				w.WriteStartElement("Table");
				foreach (Page page in document.Pages)
				{
					foreach (string line in page.Lines)
					{
						w.WriteStartElement("Row");
						if (line != "")
						{
							w.WriteStartElement("Cell");
							w.WriteStartElement("Data");
							w.WriteAttributeString("ss", "Type", ss, "String");
							w.WriteString(line);
							w.WriteEndElement();
							w.WriteEndElement();
						}
						w.WriteEndElement();
					}
				}
				w.WriteEndElement();
				w.WriteEndElement();
				w.WriteEndElement();
				w.WriteEndDocument();
			}
		}
	}
}

namespace DataDynamics.ActiveReports.Export.Tiff
{
	/// <summary>
	/// Writes a TIFF image of the pages drawn as in the viewer, one under the other (the GDI+ of
	/// Mono cannot add frames to a TIFF).
	/// </summary>
	public class TiffExport
	{
		private bool bDither;

		public bool Dither
		{
			get { return bDither; }
			set { bDither = value; }
		}

		public void Export(Document document, string fileName)
		{
			using (Bitmap bitmap = new Bitmap(Page.Width, Page.Height * document.Pages.Count, PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					for (int i = 0; i < document.Pages.Count; i++)
						document.Pages[i].Draw(g, 0, i * Page.Height);
				}
				bitmap.Save(fileName, ImageFormat.Tiff);
			}
		}
	}
}

namespace DataDynamics.ActiveReports.Export.Html
{
	/// <summary>
	/// Writes a web page titled Title, each page's text in a preformatted block.
	/// </summary>
	public class HtmlExport
	{
		private string sTitle = "";

		public string Title
		{
			get { return sTitle; }
			set { sTitle = value; }
		}

		public void Export(Document document, string fileName)
		{
			StringBuilder html = new StringBuilder();
			html.Append("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\">\r\n");
			html.Append("<title>").Append(WebUtility.HtmlEncode(sTitle)).Append("</title>\r\n</head>\r\n<body>\r\n");
			for (int i = 0; i < document.Pages.Count; i++)
			{
				if (i > 0) html.Append("<hr>\r\n");
				html.Append("<pre>");
				foreach (string line in document.Pages[i].Lines)
					html.Append(WebUtility.HtmlEncode(line)).Append("\r\n");
				html.Append("</pre>\r\n");
			}
			html.Append("</body>\r\n</html>\r\n");
			File.WriteAllText(fileName, html.ToString());
		}
	}
}
