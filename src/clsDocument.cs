/*
 * Owns a tree of components, features and requirements, mirrored by a TreeView in which each
 * node's Tag holds the key of its object. One counter, read through NextID, numbers every
 * component, feature and requirement. GetDocument decodes the saved file into a temporary XML
 * file, rebuilds the objects and the tree from it and then restores the counter; SaveDocument
 * walks the tree to write that XML and encodes it back with a one-step character shift. Find
 * searches the same tree against the main form's search settings, counting matches and letting
 * Highlight mark nodes or open requirement forms.
 */
namespace rwb
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

	public class clsDocument
	{
		private DateTime	dtCreation;
		private string		sName = "Untitled";
		private string		sAuthor = "";
		private string		sComment = "";
		private int			nID;
		/// <summary>
		/// Shared ID counter for components, features and requirements; it is advanced only through
		/// NextID and is saved and restored as the NextID element.
		/// </summary>
		private int			nNextID;
		private frmMain		cParent;
		/// <summary>
		/// Tree that Find walks: one root node, with component, feature and requirement nodes at
		/// depths one, two and three.
		/// </summary>
		public TreeView		ParentTree;
		public SortedList	Sequence;
		public Hashtable	Components;

		public clsDocument(frmMain parent, TreeView tree)
		{
			cParent			= parent;
			Components		= new Hashtable();
			Sequence		= new SortedList();
			nNextID			= 0;
			dtCreation		= DateTime.Now;
			// With the counter at zero, the default component takes ID 1 as "C:1" and its first
			// feature takes ID 2, so a new document's counter stands at 2.
			AddComponent("(Unfiled)");
			ParentTree		= tree;
		}

		public string AddComponent(string name)
		{
			clsComponent cComponent = new clsComponent(this, name);
			string        sID      = cComponent.ID.ToString();
			Components.Add("C:" + sID, cComponent);
			return "C:" + sID;
		}

		public string Name
		{
			get{return sName;}
			set{sName = value;}
		}

		public string Author
		{
			get{return sAuthor;}
			set{sAuthor = value;}
		}

		public frmMain Parent
		{
			get{return cParent;}
			set{cParent = value;}
		}

		public string Comment
		{
			get{return sComment;}
			set{sComment = value;}
		}

		public int NextID
		{
			get
			{
				// Increments before returning, so the first ID handed out is 1 and values do not
				// repeat until GetDocument resets the counter.
				nNextID++;
				return nNextID;
			}
		}

		public string Creation
		{
			get{return dtCreation.ToShortDateString();}
		}


		public bool GetDocument(TreeView tree)
		{
			bool bSuccess = false;
			// The stored file is decoded to a sibling file with a .temp suffix, which the XML
			// parser then reads; that copy is deleted on success and also in the catch block.
			string source = cParent.File + ".temp";
			try
			{
				cParent.SetStatus("Loading");
				UnObf(cParent.File, source);
				int        localNextID = 0;

				XmlDocument xmlDoc = new XmlDocument(); 
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(source);
				XmlElement docnode = xmlDoc.DocumentElement;

				XmlNodeList docchildren = docnode.ChildNodes;
				foreach (XmlNode docchild in docchildren)
				{
					if (docchild.LocalName == "Name"   ) Name    = docchild.InnerText; 
					if (docchild.LocalName == "Comment") Comment = docchild.InnerText;
					if (docchild.LocalName == "Author" ) Author  = docchild.InnerText;
					// NextID is held locally and applied only after loading, because every
					// constructor called below draws from the counter.
					if (docchild.LocalName == "NextID" ) localNextID  = Convert.ToInt32(docchild.InnerText);

					if (docchild.LocalName == "Components")
					{
						TreeNode root = new TreeNode();
						// The root node takes Name as read so far, so the Name element must come
						// before Components for the title to show; SaveDocument writes them in
						// that order.
						root.Text = Name;
						root.Tag  = "Root";

						// The tree and component table are rebuilt from scratch, discarding any
						// components already held, such as the default one added by the
						// constructor.
						tree.Nodes.Clear();
						tree.Nodes.Add(root);

						Components.Clear();
						XmlNodeList componentschildren = docchild.ChildNodes;
						foreach (XmlNode componentschild in componentschildren)
						{
							// The constructor assigns a temporary ID and key and adds a default
							// feature; the child elements below overwrite the fields, and
							// Features.Clear drops that feature.
							clsComponent cComponent = new clsComponent(this, "");
							XmlNodeList componentchildren = componentschild.ChildNodes;
							foreach (XmlNode componentchild in componentchildren)
							{
								if (componentchild.LocalName == "Name"       ) cComponent.Name        = componentchild.InnerText; 
								if (componentchild.LocalName == "Comment"    ) cComponent.Comment     = componentchild.InnerText; 
								if (componentchild.LocalName == "GeneralText") cComponent.GeneralText = componentchild.InnerText; 
								if (componentchild.LocalName == "Key"        ) cComponent.Key         = componentchild.InnerText; 
								if (componentchild.LocalName == "ID"         ) cComponent.ID          = Convert.ToInt32(componentchild.InnerText); 
								if (componentchild.LocalName == "Features")
								{							
									// A component node is made only when its Features element is
									// reached, using the Name and Key read before it; a component
									// with no Features element stays in Components but gets no
									// node, so SaveDocument and Find skip it.
									TreeNode featuresNode = new TreeNode();
									featuresNode.Text = cComponent.Name;
									featuresNode.Tag  = cComponent.Key;
									tree.Nodes[0].Nodes.Add(featuresNode);

									cComponent.Features.Clear();
									XmlNodeList featureschildren = componentchild.ChildNodes;
									foreach (XmlNode featureschild in featureschildren)
									{
										clsFeature cFeature = new clsFeature(cComponent);
										XmlNodeList featurechildren = featureschild.ChildNodes;
										foreach (XmlNode featurechild in featurechildren)
										{
											if (featurechild.LocalName == "Name"       ) cFeature.Name        = featurechild.InnerText; 
											if (featurechild.LocalName == "Comment"    ) cFeature.Comment     = featurechild.InnerText; 
											if (featurechild.LocalName == "GeneralText") cFeature.GeneralText = featurechild.InnerText; 
											if (featurechild.LocalName == "Key"        ) cFeature.Key         = featurechild.InnerText; 
											if (featurechild.LocalName == "ID"         ) cFeature.ID          = Convert.ToInt32(featurechild.InnerText); 
											if (featurechild.LocalName == "Requirements")
											{
												// Feature nodes follow the same rule: one is added
												// only when a Requirements element is met, with the
												// Name and Key read before it.
												TreeNode requirementsNode = new TreeNode();
												requirementsNode.Text = cFeature.Name;
												requirementsNode.Tag  = cFeature.Key;
												featuresNode.Nodes.Add(requirementsNode);

												cFeature.Reqs.Clear();
												XmlNodeList requirementschildren = featurechild.ChildNodes;
												foreach (XmlNode requirementschild in requirementschildren)
												{
													clsRequirement cRequirement = new clsRequirement(cFeature);
													XmlNodeList requirementchildren = requirementschild.ChildNodes;
													foreach (XmlNode requirementchild in requirementchildren)
													{
														if (requirementchild.LocalName == "Name"        ) cRequirement.Name       = requirementchild.InnerText; 
														if (requirementchild.LocalName == "Author"      ) cRequirement.Author     = requirementchild.InnerText;
														if (requirementchild.LocalName == "Approver"    ) cRequirement.Approver   = requirementchild.InnerText;
														if (requirementchild.LocalName == "Proposed"    ) cRequirement.Proposed   = requirementchild.InnerText;
														if (requirementchild.LocalName == "Discussion"  ) cRequirement.Discussion = requirementchild.InnerText;
														if (requirementchild.LocalName == "Approved"    ) cRequirement.Approved   = requirementchild.InnerText;
														if (requirementchild.LocalName == "ReqStatus"   ) cRequirement.ReqStatus  = Convert.ToInt32(requirementchild.InnerText);
														if (requirementchild.LocalName == "FromReviewer") cRequirement.FromReviewer = Convert.ToBoolean(requirementchild.InnerText);
														if (requirementchild.LocalName == "W"           ) cRequirement.Width      = Convert.ToInt32(requirementchild.InnerText);
														if (requirementchild.LocalName == "H"           ) cRequirement.Height     = Convert.ToInt32(requirementchild.InnerText);
														// Dates are parsed from the short date strings
														// SaveDocument writes, so only the date part
														// survives a save and load.
														if (requirementchild.LocalName == "CreationDate") cRequirement.Creation   = DateTime.Parse(requirementchild.InnerText);
														if (requirementchild.LocalName == "ApprovalDate") cRequirement.Approval   = DateTime.Parse(requirementchild.InnerText);
														if (requirementchild.LocalName == "Key"         ) cRequirement.Key        = requirementchild.InnerText; 
														if (requirementchild.LocalName == "ID"          ) cRequirement.ID         = Convert.ToInt32(requirementchild.InnerText);
													}
													// Objects are stored under the Key element read from
													// the file; a duplicate key makes Hashtable.Add
													// throw, which the catch block turns into an error
													// box and a false result.
													cFeature.Reqs.Add(cRequirement.Key, cRequirement);
													TreeNode childNode  = new TreeNode();
													childNode.Text      = cRequirement.Name;
													childNode.Tag       = cRequirement.Key;
													requirementsNode.Nodes.Add(childNode);
												}
											}
										}
										cComponent.Features.Add(cFeature.Key, cFeature);
									}
								}
							}
							Components.Add(cComponent.Key, cComponent);
						}
					}
				}

				// Restoring the saved counter here overwrites the IDs consumed by constructors
				// during loading, so new items carry on from the file's count.
				nNextID = localNextID;
				File.Delete(source);
				bSuccess = true;
				cParent.SetStatus("");
				return bSuccess;
			}
			catch (Exception eRead)
			{
				// The decoded copy is removed when loading fails too.
				if (File.Exists(source)) File.Delete(source);
				cParent.SetStatus("");
				// Errors are shown to the user and not rethrown, so callers see only the false
				// result.
				MessageBox.Show(eRead.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				bSuccess = false;
				return bSuccess;
			}
		}

		/// <summary>
		/// Writes the document as XML to the .temp file, then Obf turns it into cParent.File and
		/// the temporary file is deleted.
		/// </summary>
		public void SaveDocument(TreeView tree)
		{
			ASCIIEncoding ascii = new ASCIIEncoding();
			cParent.SetStatus("Saving");
			string source = cParent.File + ".temp";
			XmlTextWriter docwriter = new XmlTextWriter(source, ascii);
	
			docwriter.Formatting = Formatting.Indented;
			docwriter.WriteStartDocument();
			docwriter.WriteStartElement("Document");
	
			docwriter.WriteElementString("Name", sName);
			docwriter.WriteElementString("Comment", sComment);
			docwriter.WriteElementString("Author", sAuthor);
			docwriter.WriteElementString("NextID", nNextID.ToString());
			
			docwriter.WriteStartElement("Components");
			clsComponent cComponent;
			string strComponentKey = "";
			clsFeature cFeature;
			string strFeatureKey = "";
			clsRequirement cRequirement;
			string strRequirementKey = "";
			foreach (TreeNode nodeComponent in tree.Nodes[0].Nodes) // ignore the root node of level 0
			{
				// Output follows the tree, and each node's Tag selects the object written, so an
				// object that has no node is left out.
				strComponentKey = nodeComponent.Tag.ToString();
				cComponent = (clsComponent)Components[strComponentKey];
				docwriter.WriteStartElement("Component");
				docwriter.WriteElementString("Name", cComponent.Name);
				docwriter.WriteElementString("Comment", cComponent.Comment);
				docwriter.WriteElementString("GeneralText", cComponent.GeneralText);
				docwriter.WriteElementString("Key", cComponent.Key);
				docwriter.WriteElementString("ID", cComponent.ID.ToString());
				docwriter.WriteStartElement("Features");
				strFeatureKey = "";
				foreach (TreeNode nodeFeature in nodeComponent.Nodes)
				{
					strFeatureKey = nodeFeature.Tag.ToString();
					cFeature = (clsFeature)cComponent.Features[strFeatureKey];
					docwriter.WriteStartElement("Feature");
					docwriter.WriteElementString("Name", cFeature.Name);
					docwriter.WriteElementString("Comment", cFeature.Comment);
					docwriter.WriteElementString("GeneralText", cFeature.GeneralText);
					docwriter.WriteElementString("Key", cFeature.Key);
					docwriter.WriteElementString("ID", cFeature.ID.ToString());
					
					docwriter.WriteStartElement("Requirements");
					strRequirementKey = "";
					foreach (TreeNode nodeRequirement in nodeFeature.Nodes)
					{
						strRequirementKey = nodeRequirement.Tag.ToString();
						cRequirement = (clsRequirement)cFeature.Reqs[strRequirementKey];
						docwriter.WriteStartElement("Requirement");
						docwriter.WriteElementString("Name", cRequirement.Name );
						docwriter.WriteElementString("Author", cRequirement.Author );
						docwriter.WriteElementString("Approver", cRequirement.Approver );
						// Only the short date is written for both dates, so the time of day is not
						// kept.
						docwriter.WriteElementString("ApprovalDate", cRequirement.Approval.ToShortDateString() );
						docwriter.WriteElementString("CreationDate", cRequirement.Creation.ToShortDateString() );

						docwriter.WriteElementString("Proposed", cRequirement.Proposed );
						docwriter.WriteElementString("Discussion", cRequirement.Discussion );
						docwriter.WriteElementString("Approved", cRequirement.Approved );
						docwriter.WriteElementString("ReqStatus", cRequirement.ReqStatus.ToString() );
						// bool.ToString gives "True" or "False", which Convert.ToBoolean reads
						// back in GetDocument.
						docwriter.WriteElementString("FromReviewer", cRequirement.FromReviewer.ToString() );
						docwriter.WriteElementString("W", cRequirement.Width.ToString() );
						docwriter.WriteElementString("H", cRequirement.Height.ToString() );
						docwriter.WriteElementString("Key", cRequirement.Key);
						docwriter.WriteElementString("ID", cRequirement.ID.ToString());
						docwriter.WriteEndElement(); // close requirement
					}
					docwriter.WriteEndElement(); // close requirements
					docwriter.WriteEndElement(); // close feature
				}
				docwriter.WriteEndElement(); // close features
				docwriter.WriteEndElement(); // close component
			}
			docwriter.WriteEndElement(); // close components
			docwriter.WriteEndElement(); // close document
			docwriter.WriteEndDocument();
			// The writer is closed before Obf reads the file, so all XML output is flushed to disk
			// first.
			docwriter.Close();
			Obf(source, cParent.File);
			File.Delete(source);
			cParent.SetStatus("");
		}
		/// <summary>
		/// Copies s to d in blocks of up to 1000 characters, passing each block through Fiddle;
		/// UnObf reverses it, so a save followed by a load gives back the same text.
		/// </summary>
		private void Obf(string s, string d)
		{
			ASCIIEncoding ascii = new ASCIIEncoding();
			StreamReader sr1 = new StreamReader(s);
			StreamWriter sw1 = new StreamWriter(d, false, ascii);
			char[] cBuff = new char[1000];
			int nRead = 0;
			nRead = sr1.ReadBlock(cBuff, 0, 1000);
			while (nRead > 0)
			{
				Fiddle(cBuff);
				// Only the nRead characters filled by this read are written, so characters left in
				// the buffer from an earlier, longer block never reach the output.
				sw1.Write(cBuff, 0, nRead);
				nRead = sr1.ReadBlock(cBuff, 0, 1000);
			}
			sr1.Close();
			sw1.Close();
		}
		/// <summary>
		/// Raises each character code by one, e.g. 'A' (65) becomes 'B' (66); the whole buffer is
		/// shifted, but callers write only the part they read.
		/// </summary>
		private void Fiddle(char[] buff)
		{
			int c = 0;
			for (int x = 0; x < buff.Length; x++)
			{
				c = (int)buff[x];
				c++;
				buff[x] = (char)c;
			}
		}
		/// <summary>
		/// Lowers each character code by one, undoing Fiddle, e.g. 'B' (66) back to 'A' (65).
		/// </summary>
		private void UnFiddle(char[] buff)
		{
			int c = 0;
			for (int x = 0; x < buff.Length; x++)
			{
				c = (int)buff[x];
				c--;
				buff[x] = (char)c;
			}
		}
		/// <summary>
		/// Reverses Obf, turning the stored file s into readable XML in d for GetDocument.
		/// </summary>
		private void UnObf(string s, string d)
		{
			ASCIIEncoding ascii = new ASCIIEncoding();
			StreamReader sr1 = new StreamReader(s);
			StreamWriter sw1 = new StreamWriter(d, false, ascii);
			char[] cBuff = new char[1000];
			int nRead = 0;
			nRead = sr1.ReadBlock(cBuff, 0, 1000);
			while (nRead > 0)
			{
				UnFiddle(cBuff);
				sw1.Write(cBuff, 0, nRead);
				nRead = sr1.ReadBlock(cBuff, 0, 1000);
			}
			sr1.Close();
			sw1.Close();
		}
		/// <summary>
		/// Substring test; with matchcase false, both strings are lowercased first, so "Login"
		/// contains "LOG" only when matchcase is false.
		/// </summary>
		private bool LookFor(string lookin, string lookfor, bool matchcase)
		{
			if (matchcase)
			{
				if ((lookin.IndexOf(lookfor)) != -1) return true; else return false;
			}
			else
			{
				string lin   = lookin.ToLower();
				string lfor  = lookfor.ToLower();
				if ((lin.IndexOf(lfor)) != -1) return true; else return false;
			}
		}
		/// <summary>
		/// Applies the main form's search options to a matching node: red text when highlighting is
		/// on, and a requirement form when opening is on.
		/// </summary>
		private void Highlight(TreeNode n)
		{
			bool bHighlight = cParent.SearchHighlight;
			bool bOpen      = cParent.SearchOpen;

			if (bHighlight)
			{
                n.ForeColor = Color.Red;
			}
			if (bOpen)
			{
				// Only requirement nodes open a form; the feature and component keys come from the
				// two ancestor nodes, since requirements sit exactly two levels below a component
				// node.
				if (n.Tag.ToString().StartsWith("R:"))
				{
					string strFeatureKey = "";
					string strComponentKey = "";
					string strRequirementKey = "";
					strFeatureKey = n.Parent.Tag.ToString();
					strComponentKey = n.Parent.Parent.Tag.ToString();
					clsComponent cComponent = (clsComponent)Components[strComponentKey];
					clsFeature cFeature = (clsFeature)cComponent.Features[strFeatureKey];
					strRequirementKey = n.Tag.ToString();
					clsRequirement cRequirement = (clsRequirement)cFeature.Reqs[strRequirementKey]; 
					cRequirement.ExistingNow();
					frmReq frmR1 = new frmReq();
					frmR1.Key  = cRequirement.Key;
					frmR1.Req = cRequirement;
					frmR1.Text = cRequirement.Key;
					frmR1.Width = cRequirement.Width;
					frmR1.Height = cRequirement.Height;
					// The form opens as an MDI child of the main window, sized from the
					// requirement's stored width and height.
					frmR1.MdiParent = cParent;
					frmR1.Show();
				}
			}
		}
		/// <summary>
		/// Returns the number of matching nodes in the tree, highlighting each one; a node counts
		/// once even if several of its fields match, because || stops at the first match.
		/// </summary>
		public int Find()
		{
			cParent.SetStatus("Searching");
			string strItem = cParent.SearchText;
			bool   bCase   = cParent.SearchCase;
			int    nCount  = 0;
			// The selection follows the walk node by node and is set back to the root at the end.
			ParentTree.SelectedNode = ParentTree.Nodes[0];
			if (LookFor(sName ,    strItem, bCase) || LookFor(sComment , strItem, bCase))
			{
				nCount ++;
				Highlight(ParentTree.Nodes[0]);
			}
			string strComponentKey;
			clsComponent cComponent;
			string strFeatureKey;
			clsFeature cFeature;
			string strRequirementKey;
			clsRequirement cRequirement;

			foreach (TreeNode nodeComponent in ParentTree.Nodes[0].Nodes)
			{
				ParentTree.SelectedNode = nodeComponent;
				strComponentKey = nodeComponent.Tag.ToString();
				cComponent = (clsComponent)Components[strComponentKey];
				if (LookFor(cComponent.Name ,    strItem, bCase) || 
					LookFor(cComponent.Comment , strItem, bCase) ||
					LookFor(cComponent.GeneralText, strItem, bCase))
				{
					nCount ++;
					Highlight(nodeComponent);
				}
				foreach (TreeNode nodeFeature in nodeComponent.Nodes)
				{
					ParentTree.SelectedNode = nodeFeature;
					strFeatureKey = nodeFeature.Tag.ToString();
					cFeature = (clsFeature)cComponent.Features[strFeatureKey];
					if (LookFor(cFeature.Name ,    strItem, bCase) || 
						LookFor(cFeature.Comment , strItem, bCase) ||
						LookFor(cFeature.GeneralText,    strItem, bCase))
					{
						nCount ++;
						Highlight(nodeFeature);
					}
					foreach (TreeNode nodeRequirement in nodeFeature.Nodes)
					{
						ParentTree.SelectedNode = nodeRequirement;
						strRequirementKey = nodeRequirement.Tag.ToString();
						cRequirement = (clsRequirement)cFeature.Reqs[strRequirementKey];
						// Requirements are matched on Proposed, Discussion, Approved and Name, not
						// on Author or Approver.
						if (LookFor(cRequirement.Proposed ,   strItem, bCase) || 
							LookFor(cRequirement.Discussion , strItem, bCase) ||
							LookFor(cRequirement.Approved ,   strItem, bCase) ||
							LookFor(cRequirement.Name     ,   strItem, bCase))
						{
							nCount ++;
							Highlight(nodeRequirement);
						}
					}
				}
			}

			ParentTree.SelectedNode = ParentTree.Nodes[0];
			cParent.SetStatus("");
			return nCount;
		}
	}
}
