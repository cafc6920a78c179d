/*
 * Renders a list of line records as a printable ActiveReports preview, with a title header,
 * component and feature group headers, requirement detail rows and a page footer. The constructor
 * loads the report layout and binds the section and control fields to it. The report runs without
 * a data source: DataInitialize registers the field names, and each FetchData call copies the next
 * clsLine from Lines into those fields and advances a shared counter until it reports end of data.
 * FetchData reads Lines.Count, so Lines must be set before the report runs, and ShowTotalPages
 * must be set before DataInitialize fires.
 */
using System;
using System.Windows.Forms;
using DataDynamics.ActiveReports;


namespace rwb
{
    public class rptPreview : DataDynamics.ActiveReports.ActiveReport
    {

        // ****************
        // CLASS DESCRIPTION
        // ****************
        //'Class to create a preview report to view the text and send it to the printer
        //'PROPERTIES

        public System.Collections.ArrayList Lines;

        /// <summary>
        /// Index of the next item in Lines that FetchData will supply; nothing here resets it, so
        /// one instance walks its list only once.
        /// </summary>
        private int ctr = 0;
        /// <summary>
        /// Read only in DataInitialize; when false, the "of N" label and the total page box in the
        /// page footer are hidden.
        /// </summary>
        public bool ShowTotalPages = false;

        public rptPreview()
        {
            // Every section and control field below stays null until this runs.
            InitializeReport();
        }

        #region ActiveReports Designer generated code

        private DataDynamics.ActiveReports.ReportHeader ReportHeader = null;
        private DataDynamics.ActiveReports.TextBox txtTitle = null;
        private DataDynamics.ActiveReports.TextBox txtDocumentGeneral = null;
        private DataDynamics.ActiveReports.PageHeader PageHeader = null;
        private DataDynamics.ActiveReports.GroupHeader grpComponent = null;
        private DataDynamics.ActiveReports.TextBox txtComponent = null;
        private DataDynamics.ActiveReports.TextBox CompGeneral = null;
        private DataDynamics.ActiveReports.GroupHeader grpFeature = null;
        private DataDynamics.ActiveReports.TextBox txtFeature = null;
        private DataDynamics.ActiveReports.TextBox FeatGeneral = null;
        private DataDynamics.ActiveReports.Detail Detail = null;
        private DataDynamics.ActiveReports.TextBox txtRequirement = null;
        private DataDynamics.ActiveReports.GroupFooter GroupFooter2 = null;
        private DataDynamics.ActiveReports.GroupFooter GroupFooter1 = null;
        private DataDynamics.ActiveReports.PageFooter PageFooter = null;
        private DataDynamics.ActiveReports.Label lblPage = null;
        private DataDynamics.ActiveReports.TextBox txtPageNo = null;
        private DataDynamics.ActiveReports.Label lblOf = null;
        private DataDynamics.ActiveReports.TextBox txtPages = null;
        private DataDynamics.ActiveReports.TextBox Footer = null;
        private DataDynamics.ActiveReports.ReportFooter ReportFooter = null;

        //NOTE: The following procedure is required by the ActiveReports Designer
        //It can be modified using the ActiveReports Designer.
        //Do not modify it using the code editor.
        public void InitializeReport()
        {
            // Must come first, because every lookup that follows reads the Sections and Controls
            // built from this layout resource.
            this.LoadLayout(this.GetType(), "rwb.rptPreview.rpx");
            this.ReportHeader = (DataDynamics.ActiveReports.ReportHeader) this.Sections["ReportHeader"];
            this.PageHeader = (DataDynamics.ActiveReports.PageHeader) this.Sections["PageHeader"];
            this.grpComponent = (DataDynamics.ActiveReports.GroupHeader) this.Sections["grpComponent"];
            this.grpFeature = (DataDynamics.ActiveReports.GroupHeader) this.Sections["grpFeature"];
            this.Detail = (DataDynamics.ActiveReports.Detail) this.Sections["Detail"];
            this.GroupFooter2 = (DataDynamics.ActiveReports.GroupFooter) this.Sections["GroupFooter2"];
            this.GroupFooter1 = (DataDynamics.ActiveReports.GroupFooter) this.Sections["GroupFooter1"];
            this.PageFooter = (DataDynamics.ActiveReports.PageFooter) this.Sections["PageFooter"];
            this.ReportFooter = (DataDynamics.ActiveReports.ReportFooter) this.Sections["ReportFooter"];
            // Controls are taken by position, so reordering controls in a section of the layout
            // changes which box each field points to, and the casts fail if a different control
            // type lands at that index.
            this.txtTitle = (DataDynamics.ActiveReports.TextBox) this.ReportHeader.Controls[0];
            this.txtDocumentGeneral = (DataDynamics.ActiveReports.TextBox) this.ReportHeader.Controls[1];
            this.txtComponent = (DataDynamics.ActiveReports.TextBox) this.grpComponent.Controls[0];
            this.CompGeneral = (DataDynamics.ActiveReports.TextBox) this.grpComponent.Controls[1];
            this.txtFeature = (DataDynamics.ActiveReports.TextBox) this.grpFeature.Controls[0];
            this.FeatGeneral = (DataDynamics.ActiveReports.TextBox) this.grpFeature.Controls[1];
            this.txtRequirement = (DataDynamics.ActiveReports.TextBox) this.Detail.Controls[0];
            this.lblPage = (DataDynamics.ActiveReports.Label) this.PageFooter.Controls[0];
            this.txtPageNo = (DataDynamics.ActiveReports.TextBox) this.PageFooter.Controls[1];
            this.lblOf = (DataDynamics.ActiveReports.Label) this.PageFooter.Controls[2];
            this.txtPages = (DataDynamics.ActiveReports.TextBox) this.PageFooter.Controls[3];
            this.Footer = (DataDynamics.ActiveReports.TextBox) this.PageFooter.Controls[4];
            // Both handlers are attached here, so they only fire after the layout has been loaded
            // and the fields bound.
            this.DataInitialize += new System.EventHandler(this.rptPreview_DataInitialize);
            this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.rptPreview_FetchData);
        }
        #endregion
        //******************
        //'METHOD: DataInitialize
        //'DESCRIPTION: Set up the fields to be mapped to the controls on the report
        //'INPUT: None
        //'RETURN: None
        //******************
        private void rptPreview_DataInitialize(object sender, System.EventArgs eArgs)
        {
            //'Adding the fields to the collection
            this.Fields.Add("Title");
            // These names are the keys that FetchData writes to, so the two lists must stay in
            // step or the indexer lookups there find no field.
            this.Fields.Add("DocGeneral");
            this.Fields.Add("Component");
            this.Fields.Add("CompGeneral");
            this.Fields.Add("Feature");
            this.Fields.Add("FeatGeneral");
            this.Fields.Add("Requirement");
            this.Fields.Add("Footer");
            // Hiding both controls leaves "Page N" on its own when the total page count is not
            // wanted.
            if (!this.ShowTotalPages)
            {
                this.lblOf.Visible = false;
                this.txtPages.Visible = false;
            }
        }

        //******************
        //'METHOD: FetchData
        //'DESCRIPTION: Set the fields in the report with the text line data
        //'INPUT: None
        //'RETURN: None
        //******************
        private void rptPreview_FetchData(object sender, DataDynamics.ActiveReports.ActiveReport.FetchEventArgs eArgs)
        {
            // The report calls this once per record. With three lines, the first three calls fill
            // the fields and move ctr from 0 to 3, and the fourth call sets EOF. With an empty
            // list, the first call sets EOF and no detail rows print.
            if (this.ctr < this.Lines.Count)
            {
                // Items in Lines must be clsLine instances, or this cast throws an
                // InvalidCastException.
                clsLine c = (clsLine)this.Lines[this.ctr];
                //'Put the values in the fields
                this.Fields["Title"].Value = c.Title;
                this.Fields["DocGeneral"].Value = c.DocGeneral;
                this.Fields["Component"].Value = c.Component;
                this.Fields["CompGeneral"].Value = c.CompGeneral;
                this.Fields["Feature"].Value = c.Feature;
                this.Fields["FeatGeneral"].Value = c.FeatGeneral;
                this.Fields["Requirement"].Value = c.Requirement;
                this.Fields["Footer"].Value = c.Footer;
                // Moving ctr before returning makes the next call read the following item.
                this.ctr++;
                // EOF false tells the report that the fields now hold a record to print.
                eArgs.EOF = false;
            }
            else
            {
                // Once this is set, the report stops asking for data and finishes its footers.
                eArgs.EOF = true;
            }
        }
    }
}
