/*
 * Holds one requirement under a feature: its proposed, approved and discussion text, author and
 * approver, approval status, dates, sequence number and on-screen position and size. The
 * constructor draws a numeric ID from an object two parent steps up from the feature. It builds
 * the key and default name from that ID, and takes the author and reviewer flag from the object
 * three steps up. SaveRequirement copies the fields into a new row of a caller's DataTable, and
 * LoadRequirement reads them back by the same column names. The open and new flags and Left/Top
 * stay in memory only.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace rwb
{
    public class clsRequirement
    {
        string sName = "";
        string sAuthor = "";
        string sApprover = "";
        string sProposed = "";
        string sDiscussion = "";
        string sApproved = "";
        /// <summary>
        /// Approve sets this to 1 and Propose sets it back to 0.
        /// </summary>
        int nReqStatus = 0;
        bool bReview = false;
        /// <summary>
        /// Remains DateTime.MinValue until assigned, and that is the value SaveRequirement writes
        /// for a requirement never given an approval date.
        /// </summary>
        DateTime dtApproval;
        DateTime dtCreation;
        int nID;
        int nSeqNo;
        string sKey;
        string sParent = "";
        clsFeature cParent;
        bool bOpen = false;
        /// <summary>
        /// Only width and height go into the saved row. Left and Top are never written there, so
        /// they do not survive a save and load.
        /// </summary>
        int nX = 0;
        int nY = 0;
        int nW = 0;
        int nH = 0;
        /// <summary>
        /// Starts false even for a freshly constructed requirement; only NewNow marks it new.
        /// </summary>
        bool bNew = false;

        public clsRequirement(clsFeature parent)
        {
            cParent = parent;
            // The key and default name both come from this ID. For example, ID 7 gives the key
            // "R:7" and the name "Requirement7".
            nID = cParent.Parent.Parent.NextID;
            sKey = "R:" + nID.ToString();
            sName = "Requirement" + nID.ToString();
            sAuthor = parent.Parent.Parent.Parent.User;
            nReqStatus = 0;
            dtCreation = DateTime.Now;
            // The same ancestor that supplies the author's user name also decides the reviewer
            // flag. Level 1 marks the requirement as coming from a reviewer.
            if (cParent.Parent.Parent.Parent.Level == 1)
            {
                bReview = true;
            }
        }

        public bool FromReviewer
        {
            get { return bReview; }
            set { bReview = value; }
        }

        public int ReqStatus
        {
            get { return nReqStatus; }
            set { nReqStatus = value; }
        }



        public int Left
        {
            get { return nX; }
            set { nX = value; }
        }
        public int Top
        {
            get { return nY; }
            set { nY = value; }
        }
        public int Width
        {
            get { return nW; }
            set { nW = value; }
        }
        public int Height
        {
            get { return nH; }
            set { nH = value; }
        }

        public void Opened()
        {
            bOpen = true;
        }
        public void Closed()
        {
            bOpen = false;
        }
        public void NewNow()
        {
            bNew = true;
        }
        public void ExistingNow()
        {
            bNew = false;
        }
        public bool IsNew()
        {
            return bNew;
        }
        public string ParentKey
        {
            get { return sParent; }
            set { sParent = value; }
        }

        public DateTime Creation
        {
            get { return dtCreation; }
            set { dtCreation = value; }
        }
        public DateTime Approval
        {
            get { return dtApproval; }
            set { dtApproval = value; }
        }

        public void Approve()
        {
            nReqStatus = 1;
        }
        public void Propose()
        {
            nReqStatus = 0;
        }
        /// <summary>
        /// Any status other than 0 counts as approved, not only the 1 set by Approve.
        /// </summary>
        public bool IsApproved()
        {
            if (nReqStatus == 0) { return false; }
            return true;
        }

        public string Author
        {
            get { return sAuthor; }
            set { sAuthor = value; }

        }
        public String Approver
        {
            get { return sApprover; }
            set { sApprover = value; }
        }

        public string Proposed
        {
            get { return sProposed; }
            set { sProposed = value; }

        }
        public string Approved
        {
            get { return sApproved; }
            set { sApproved = value; }
        }
        public string Discussion
        {
            get { return sDiscussion; }
            set { sDiscussion = value; }

        }
        
        public string Name
        {
            get { return sName; }
            set { sName = value; }
        }
        public string Key
        {
            get { return sKey; }
            set { sKey = value; }
        }
        public clsFeature Parent
        {
            get { return cParent; }
            set { cParent = value; }
        }
        public int SeqNo
        {
            get { return nSeqNo; }
            set { nSeqNo = value; }
        }
         public int ID
        {
            get { return nID; }
            set { nID = value; }
        }

          /// <summary>
          /// Only adds a new row to the in-memory table. Each column named below must exist in
          /// dtRequirement. If one is missing or a value does not fit, the exception is caught here
          /// and its message is shown in a message box instead of reaching the caller.
          /// </summary>
          public void SaveRequirement(DataTable dtRequirement,
            OleDbDataAdapter daRequirement,
            DataSet dsRequirement)
        {
            try
            {

                DataRow row = dtRequirement.NewRow();
                row["name"] = sName;
                row["author"] = sAuthor;
                row["approver"] = sApprover;
                row["approvaldate"] = dtApproval;
                row["creationdate"] = dtCreation;
                row["proposed"] = sProposed;
                row["discussion"] = sDiscussion;
                row["approved"] = sApproved;
                row["reqstatus"] = nReqStatus;
                row["reviewer"] = bReview;
                row["id"] = nID;
                row["colkey"] = sKey;
                row["seqno"] = nSeqNo;
                row["parent"] = sParent;
                row["w"] = nW;
                row["h"] = nH;

                dtRequirement.Rows.Add(row);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }


        /// <summary>
        /// Overwrites the ID and key that the constructor generated with the stored ones. Parent,
        /// Left and Top are left unchanged. There is no try/catch here, so a DBNull in a date or
        /// number column makes the Convert call throw to the caller.
        /// </summary>
        public void LoadRequirement(DataRow nr)
        {

            sName = nr["name"].ToString();
            sAuthor = nr["author"].ToString();
            sApprover = nr["approver"].ToString();
            dtApproval = Convert.ToDateTime(nr["approvaldate"]);
            dtCreation = Convert.ToDateTime(nr["creationdate"]);
            sProposed = nr["proposed"].ToString();
            sDiscussion = nr["discussion"].ToString();
            sApproved = nr["approved"].ToString();
            nReqStatus = Convert.ToInt32(nr["reqstatus"]);
            bReview = Convert.ToBoolean(nr["reviewer"]);
            nID = Convert.ToInt32(nr["id"]);

            sKey = nr["colkey"].ToString();
            nSeqNo = Convert.ToInt32(nr["seqno"]);
            sParent = nr["parent"].ToString();
            
            nW = Convert.ToInt32(nr["w"]);
            nH = Convert.ToInt32(nr["h"]);
        }
    }
}
