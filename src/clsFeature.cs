/*
 * Holds one feature under a clsComponent: its text fields, numeric ID, key and parent component
 * key, plus a Hashtable of clsRequirement objects keyed by key string. Its ID comes from the
 * document counter, reached through the parent component. SaveFeature adds its row and then saves
 * each requirement in tree order before pushing requirement rows; LoadFeature reads a row back and
 * queries the requirements stored under this feature's key, adding tree nodes for them.
 */
namespace rwb
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using System.Data.OleDb;

	public class clsFeature
	{
		private string		sName;
		private int			nID;
		private int			nSeqNo;
        private string      sKey;
        private string      sComment = "";
        private string      sGeneralText = "";
		private string      sParent = "";
        private clsComponent cParent;
		public Hashtable    Reqs;
		public SortedList   Sequence;

		public clsFeature(clsComponent parent)
		{
			cParent = parent;
			// The ID comes from the document counter through the component's Parent; ID 7 gives
			// key "F:7" and default name "Feature7".
			nID     = cParent.Parent.NextID;
			sKey    = "F:" + nID.ToString();
			Reqs    = new Hashtable();
			sName   = "Feature" + nID.ToString();		
		}
        public string AddReq(clsFeature parent)
        {
            clsRequirement cReq = new clsRequirement(this);
            // The requirement is stored under "R:" plus its ID, and the same string is returned
            // for use as a tree node Tag.
            Reqs.Add("R:" + cReq.ID.ToString(), cReq);
            return "R:" + cReq.ID.ToString();
        }
        public string ParentKey
        {
            get { return sParent; }
            set { sParent = value; }
        }

        public string Key
        {
            get { return sKey; }
            set { sKey = value; }
        }

        public string Name
        {
            get { return sName; }
            set { sName = value; }
        }

        public string Comment
        {
            get { return sComment; }
            set { sComment = value; }
        }

        public string GeneralText
        {
            get { return sGeneralText; }
            set { sGeneralText = value; }
        }

        public clsComponent Parent
        {
            get { return cParent; }
            set { cParent = value; }
        }

		public int SeqNo
		{
			get{return nSeqNo;}
			set{nSeqNo = value;}
		}

		public int ID
		{
			get{return nID;}
			set{nID = value;}
		}

		public void SaveFeature(DataTable dtFeature, OleDbDataAdapter daFeature, DataSet dsFeature,
			DataTable dtRequirement, OleDbDataAdapter daRequirement, DataSet dsRequirement, TreeNode tree)
		{
			try
			{
				DataRow drFeature;
				drFeature = dtFeature.NewRow();
				drFeature["name"] = sName;
				drFeature["comment"] = sComment;
				drFeature["generaltext"] = sGeneralText;
				drFeature["id"] = nID;
				drFeature["colkey"] = sKey;
				drFeature["seqno"] = nSeqNo;
				// sParent must be set before this call; SaveComponent sets it to the component
				// key, which is what LoadComponent's parent query matches.
				drFeature["parent"] = sParent;
				dtFeature.Rows.Add(drFeature);

				clsRequirement cReqr;
				string key = "";

				foreach (TreeNode nodeRequirement in tree.Nodes)
				{
					key = nodeRequirement.Tag.ToString();
					cReqr = (clsRequirement)Reqs[key];
					cReqr.Key = key;
					cReqr.ParentKey = sKey;
					cReqr.SaveRequirement(dtRequirement, daRequirement, dsRequirement);
				} 
                 
                // Requirement rows are pushed once per feature, after all of this feature's
                // requirements have been added to the table.
                daRequirement.Update(dsRequirement, "requirements");
			}
			catch (Exception eUpdate)
			{
				MessageBox.Show(eUpdate.Message);
				// The caller must not go on as if the feature was saved.
				throw;
			}
		}
		public void LoadFeature(DataRow nr, string conn, TreeNode node)
		{
			sName = nr["name"].ToString();
			sComment = nr["comment"].ToString();
			sGeneralText = nr["generaltext"].ToString();
			nID=Convert.ToInt32(nr["id"]);
			sKey=nr["colkey"].ToString();
			nSeqNo=Convert.ToInt32(nr["seqno"]);
			sParent = nr["parent"].ToString();

			OleDbDataAdapter daRequirement;
			DataSet dsRequirement;
			DataTable dtRequirement;
			string connString = "";
			string query = "";
			connString = conn;
			query = "SELECT * from requirements where parent=? order by dbid";		
			daRequirement = new OleDbDataAdapter(query, connString);
			// The single ? placeholder is positional in OleDb, so this one parameter supplies the
			// parent key; rows come back in dbid order, which sets the order of the child nodes.
			daRequirement.SelectCommand.Parameters.AddWithValue("parent", sKey);
			new OleDbCommandBuilder(daRequirement);
			dsRequirement = new DataSet();
			daRequirement.Fill(dsRequirement, "requirements");
			dtRequirement = dsRequirement.Tables["requirements"];

			// Clearing first leaves only the stored requirements, and a duplicate key among rows
			// makes Hashtable.Add throw.
			Reqs.Clear();
			clsRequirement cRequirement;
			TreeNode childNode;
			foreach (DataRow nrRequirement in dtRequirement.Rows)
			{
				cRequirement = new clsRequirement(this);
				cRequirement.LoadRequirement(nrRequirement);
				childNode = new System.Windows.Forms.TreeNode();
				childNode.Tag = cRequirement.Key;
				childNode.Text = cRequirement.Name;
				node.Nodes.Add(childNode);
				Reqs.Add(cRequirement.Key, cRequirement);
			}
		}
	}
}
