/*
 * Describes a folder tree for the browser: a title, a current path and a flat list of nodes, each
 * with an id, text, path, type, action and icon. Nodes change only through AddNode and RemoveNode.
 * Every string member is marked for output, so unset or empty ones are left out of the JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// FolderTree Type
    /// </summary>
    public class SSCFolderTreeNode : SSCDataType
    {
        	private string idField;

		private string textField;

		private string pathField;

        private string typeField;
		
		private string actionField;
		
		private string iconField;


		[Serialize(true)]
		public string id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}

		[Serialize(true)]
		public string text
		{
			get
			{
				return this.textField;
			}
			set
			{
				this.textField = value;
			}
		}

		[Serialize(true)]
		public string path
		{
			get
			{
				return this.pathField;
			}
			set
			{
				this.pathField = value;
			}
		}

        [Serialize(true)]
		public string type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}

		[Serialize(true)]
		public string action
		{
			get
			{
				return this.actionField;
			}
			set
			{
				this.actionField = value;
			}
		}


		[Serialize(true)]
		public string icon
		{
			get
			{
				return this.iconField;
			}
			set
			{
				this.iconField = value;
			}
		}
    }

    /// <summary>
    /// FolderTree Type
    /// </summary>
    public class SSCFolderTree : SSCDataType
    {
		/// <summary>
		/// Never null, so nodes always reaches the JSON, as an empty array when no node has been
		/// added.
		/// </summary>
		private List<SSCFolderTreeNode> nodesField = new List<SSCFolderTreeNode>();

		private string titleField;

		private string currentPathField; 

		[Serialize(true)]
		public string title
		{
			get
			{
				return this.titleField;
			}
			set
			{
				this.titleField = value;
			}
		}

        [Serialize(true)]
		public string currentPath
		{
			get
			{
				return this.currentPathField;
			}
			set
			{
				this.currentPathField = value;
			}
		}

		[Serialize(true)]
		public ReadOnlyCollection<SSCFolderTreeNode> nodes
		{
			get
			{
				// Creates a new read-only wrapper over the live list on each read. The wrapper
				// reflects later AddNode and RemoveNode calls but cannot itself be changed.
				return new ReadOnlyCollection<SSCFolderTreeNode>(this.nodesField);
			}
		}
		/// <summary>
		/// Add a node to this folder tree
		/// </summary>
		/// <param name="node">the folder tree node</param>
		public void AddNode(SSCFolderTreeNode node) {
			// Null values and duplicates are stored as given.
			this.nodesField.Add(node);
		}

		///<summary>
		/// Remove a node from this folder tree
		///</summary>
		/// <param name="node">folder tree node to remove</param>
		public void RemoveNode(SSCFolderTreeNode node){
			// Removes only the first matching entry, matched by the default reference equality; a
			// node that is not in the list is ignored.
			this.nodesField.Remove(node);
		}
    }
}
