/*
 * A plain holder for one line of text: title, document general text, component, component general
 * text, feature, feature general text, requirement and footer, each read and written through a
 * matching property.
 */
namespace rwb
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data.OleDb;

	public class clsLine
	{
		public clsLine()
		{
		}
		/// <summary>
		/// Every field starts empty, so a field never set reads back as an empty string, not null.
		/// </summary>
		private string sTitle = "";
		public string Title
		{
			get{return sTitle;}
			set{sTitle = value;}
		}
		private string sDocGeneral = "";
		public string DocGeneral
		{
			get{return sDocGeneral;}
			set{sDocGeneral = value;}
		}
		private string sComponent = "";
		public string Component
		{
			get{return sComponent;}
			set{sComponent = value;}
		}
		private string sCompGeneral = "";
		public string CompGeneral
		{
			get{return sCompGeneral;}
			set{sCompGeneral = value;}
		}
		private string sFeature = "";
		public string Feature
		{
			get{return sFeature;}
			set{sFeature = value;}
		}
		private string sFeatGeneral = "";
		public string FeatGeneral
		{
			get{return sFeatGeneral;}
			set{sFeatGeneral = value;}
		}
		private string sRequirement = "";
		public string Requirement
		{
			get{return sRequirement;}
			set{sRequirement = value;}
		}
		private string sFooter = "";
		public string Footer
		{
			get{return sFooter;}
			set{sFooter = value;}
		}
	}
}
