/*
 * Holds one component of a clsDocument: its text fields, numeric ID and string key, plus a
 * Hashtable of clsFeature objects keyed by key string. IDs come from the owning document's shared
 * counter, so components and features draw on one sequence. SaveComponent adds its row and then
 * saves each feature in tree order; LoadComponent reads a row back and queries the features stored
 * under this component's key, building tree nodes as it goes.
 */
namespace rwb
{
	using System;
	using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Data.OleDb;

	public class clsComponent
	{
		private string		sName;
		private int			nID;
		private string		sKey;
		private int			nSeqNo;
		private string		sComment = "";
		private string		sGeneralText = "";
		private clsDocument cParent;
		public Hashtable	Features;
		public SortedList	Sequence;

		public clsComponent(clsDocument parent, string name)
		{
			Features = new Hashtable();
			cParent = parent;
			// Reading NextID advances the document counter, and the key and default name both come
			// from it: ID 5 gives key "C:5" and, for an empty name, "Component5".
			nID = cParent.NextID;
			sKey = "C:" + nID.ToString();
			if (name == "")
			{
				sName = "Component" + nID.ToString();
			}
			else
			{
				sName     = name;
			}

			// Each new component starts with one feature, which takes the next ID from the same
			// counter.
			this.AddFeature(name);
		}

		public string AddFeature(string name)
		{
			clsFeature cFeature = new clsFeature(this);
			Features.Add("F:" + cFeature.ID.ToString(), cFeature);
			return "F:" + cFeature.ID.ToString();
		}

		public string Key
		{
			get{return sKey;}
			set{sKey=value;}
		}

		public string Name
		{
			get{return sName;}
			set{sName = value;}
		}

		public string Comment
		{
			get{return sComment;}
			set{sComment = value;}
		}

		public string GeneralText
		{
			get{return sGeneralText;}
			set{sGeneralText = value;}
		}

		public clsDocument Parent
		{
			get{return cParent;}
		}

		public int ID
		{
			get{return nID;}
			set{nID = value;}
		}

		public int SeqNo
		{
			get{return nSeqNo;}
			set{nSeqNo = value;}
		}

		public void SaveComponent(DataTable dtComponent, OleDbDataAdapter daComponent, 
			DataSet dsComponent, DataTable dtFeature, OleDbDataAdapter daFeature, DataSet dsFeature, 
			DataTable dtRequirement, OleDbDataAdapter daRequirement, DataSet dsRequirement, TreeNode tree)
		{
			DataRow drComponent;
			drComponent = dtComponent.NewRow();
			drComponent["name"] = sName;
			drComponent["comment"] = sComment;
			drComponent["generaltext"] = sGeneralText;
			drComponent["id"] = nID;
			drComponent["colkey"] = sKey;
			drComponent["seqno"] = nSeqNo;

			dtComponent.Rows.Add(drComponent);


			clsFeature cFeature;
			string key = "";

			// Features are saved in the order of the child nodes under tree, each found by its
			// node Tag; a feature in Features with no node is not written.
			foreach (TreeNode nodeFeature in tree.Nodes)
			{
				key = nodeFeature.Tag.ToString();
				cFeature = (clsFeature)Features[key];
				cFeature.Key = key;
				// ParentKey ties each feature row to this component's key, the value LoadComponent
				// later queries on.
				cFeature.ParentKey = sKey;
				cFeature.SaveFeature(dtFeature, daFeature, dsFeature, 
					dtRequirement, daRequirement, dsRequirement, nodeFeature);
			} 

			daFeature.Update(dsFeature, "features");		
		}
		public void LoadComponent(DataRow nr, string conn, TreeNode node)
		{
			sName = nr["name"].ToString();
			sComment = nr["comment"].ToString();
			sGeneralText = nr["generaltext"].ToString();
			nID=Convert.ToInt32(nr["id"]);
			sKey=nr["colkey"].ToString();
			nSeqNo=Convert.ToInt32(nr["seqno"]);

			OleDbDataAdapter daFeature;
			DataSet dsFeature;
			DataTable dtFeature;
			string connString = "";
			string query = "";
			connString = conn;
			query = "SELECT * from features where parent=? order by dbid";		
			daFeature = new OleDbDataAdapter(query, connString);
			daFeature.SelectCommand.Parameters.AddWithValue("parent", sKey);
			new OleDbCommandBuilder(daFeature);
			dsFeature = new DataSet();
			daFeature.Fill(dsFeature, "features");
			dtFeature = dsFeature.Tables["features"];

			// Clearing drops the default feature the constructor added, so only the stored
			// features remain; a duplicate key among rows makes Hashtable.Add throw.
			Features.Clear();
			clsFeature cFeature;
			TreeNode childNode;
			foreach (DataRow nrFeature in dtFeature.Rows)
			{
				cFeature = new clsFeature(this);
				childNode = new System.Windows.Forms.TreeNode();
				cFeature.LoadFeature(nrFeature, conn, childNode);
				childNode.Tag = cFeature.Key;
				childNode.Text = cFeature.Name;
				node.Nodes.Add(childNode);
				Features.Add(cFeature.Key, cFeature);
			}
		}
	}
}
