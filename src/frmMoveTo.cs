using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace rwb
{
	/// <summary>
	/// Dialog that moves a requirement to another feature (Mode 1) or a feature to another
	/// component (Mode 2), in both the object model and the tree.
	/// </summary>
	public class frmMoveTo : System.Windows.Forms.Form
	{
		/// <summary>
		/// 1 moves SourceRequirement to a feature; 2 moves SourceFeature to a component.
		/// </summary>
		public int Mode;
		public frmMain Main;
		public clsDocument Document;
		public System.Windows.Forms.TreeView SourceTree;
		public clsComponent SourceComponent;
		public clsFeature SourceFeature;
		public clsRequirement SourceRequirement;
		/// <summary>
		/// The tree nodes the user can move to, in the same order as the lines in lstTargets.
		/// </summary>
		private ArrayList Targets = new ArrayList();
		private System.Windows.Forms.Label lblTargets;
		private System.Windows.Forms.ListBox lstTargets;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMoveTo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTargets = new System.Windows.Forms.Label();
			this.lstTargets = new System.Windows.Forms.ListBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTargets
			// 
			this.lblTargets.Location = new System.Drawing.Point(8, 8);
			this.lblTargets.Name = "lblTargets";
			this.lblTargets.Size = new System.Drawing.Size(304, 20);
			this.lblTargets.TabIndex = 0;
			this.lblTargets.Text = "&Move to:";
			// 
			// lstTargets
			// 
			this.lstTargets.IntegralHeight = false;
			this.lstTargets.Location = new System.Drawing.Point(8, 32);
			this.lstTargets.Name = "lstTargets";
			this.lstTargets.Size = new System.Drawing.Size(304, 184);
			this.lstTargets.TabIndex = 1;
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(176, 228);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(248, 228);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmMoveTo
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(320, 260);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.lstTargets);
			this.Controls.Add(this.lblTargets);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMoveTo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Move to";
			this.Load += new System.EventHandler(this.frmMoveTo_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lists every feature as "Component / Feature" (Mode 1) or every component (Mode 2), in
		/// tree order.
		/// </summary>
		private void frmMoveTo_Load(object sender, System.EventArgs e)
		{
			foreach (TreeNode nodeComponent in SourceTree.Nodes[0].Nodes)
			{
				if (Mode == 1)
				{
					foreach (TreeNode nodeFeature in nodeComponent.Nodes)
					{
						Targets.Add(nodeFeature);
						lstTargets.Items.Add(nodeComponent.Text + " / " + nodeFeature.Text);
					}
				}
				if (Mode == 2)
				{
					Targets.Add(nodeComponent);
					lstTargets.Items.Add(nodeComponent.Text);
				}
			}
		}

		/// <summary>
		/// Returns the node in nodes whose Tag is tag, or null.
		/// </summary>
		private TreeNode FindNode(TreeNodeCollection nodes, string tag)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.Tag.ToString() == tag) return n;
			}
			return null;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			if (lstTargets.SelectedIndex >= 0)
			{
				TreeNode target = (TreeNode)Targets[lstTargets.SelectedIndex];
				TreeNode nodeComponent = FindNode(SourceTree.Nodes[0].Nodes, SourceComponent.Key);
				TreeNode nodeFeature = FindNode(nodeComponent.Nodes, SourceFeature.Key);
				TreeNode moved = null;

				if (Mode == 1)
				{
					clsComponent cComponent = (clsComponent)Document.Components[target.Parent.Tag.ToString()];
					clsFeature cFeature = (clsFeature)cComponent.Features[target.Tag.ToString()];
					if (cFeature != SourceFeature)
					{
						SourceFeature.Reqs.Remove(SourceRequirement.Key);
						cFeature.Reqs.Add(SourceRequirement.Key, SourceRequirement);
						SourceRequirement.Parent = cFeature;
						SourceRequirement.ParentKey = cFeature.Key;
						moved = FindNode(nodeFeature.Nodes, SourceRequirement.Key);
					}
				}
				if (Mode == 2)
				{
					clsComponent cComponent = (clsComponent)Document.Components[target.Tag.ToString()];
					if (cComponent != SourceComponent)
					{
						SourceComponent.Features.Remove(SourceFeature.Key);
						cComponent.Features.Add(SourceFeature.Key, SourceFeature);
						SourceFeature.Parent = cComponent;
						SourceFeature.ParentKey = cComponent.Key;
						moved = nodeFeature;
					}
				}

				// The node keeps its children when it is taken out and added under the target.
				if (moved != null)
				{
					moved.Remove();
					target.Nodes.Add(moved);
					target.Expand();
					SourceTree.SelectedNode = moved;
				}
			}
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
