// Stands in for the DevExpress WinForms controls: the columns, nodes, selection, options and event arguments of the TreeList.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
	public class ColumnOptions
	{
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowMove { get; set; } = true;
		public bool AllowMoveToCustomizationForm { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public DefaultBoolean AllowGroup { get; set; }
	}

	/// <summary>Shows the field FieldName; shown unless Visible is false (or VisibleIndex set to -1).</summary>
	public class TreeListColumn
	{
		internal TreeList Owner;
		string sCaption, sFieldName;
		bool bVisible = true;
		int iVisibleIndex = -1, iWidth = 100;

		public string Name { get; set; }
		public string FieldName { get { return sFieldName; } set { sFieldName = value; Changed(); } }
		public string Caption { get { return string.IsNullOrEmpty(sCaption) ? sFieldName : sCaption; } set { sCaption = value; Changed(); } }
		public bool Visible { get { return bVisible; } set { bVisible = value; Changed(); } }
		public int VisibleIndex
		{
			get { return bVisible ? iVisibleIndex : -1; }
			set { iVisibleIndex = value; bVisible = value >= 0; Changed(); }
		}
		public int Width { get { return iWidth; } set { iWidth = Math.Max(1, value); Changed(); } }
		public RepositoryItem ColumnEdit { get; set; }
		public ColumnOptions OptionsColumn { get; } = new ColumnOptions();

		internal int Order { get { return iVisibleIndex < 0 ? int.MaxValue : iVisibleIndex; } }
		void Changed() { Owner?.Relayout(); }
	}

	public class TreeListColumnCollection : ItemCollection<TreeListColumn>
	{
		readonly TreeList oTree;
		internal TreeListColumnCollection(TreeList tree) { oTree = tree; }
		protected override void InsertItem(int index, TreeListColumn item)
		{
			base.InsertItem(index, item);
			item.Owner = oTree;
			oTree.Relayout();
		}
		protected override void ClearItems() { base.ClearItems(); oTree.Relayout(); }
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	/// <summary>One row of the bound DataView; Id is the row's index in that view.</summary>
	public class TreeListNode
	{
		internal readonly DataRow Row;
		internal bool bExpanded;

		internal TreeListNode(TreeList tree, DataRow row)
		{
			TreeList = tree; Row = row; Nodes = new TreeListNodes(tree, this);
		}

		public TreeList TreeList { get; }
		public int Id { get; internal set; }
		public TreeListNodes Nodes { get; }
		public TreeListNode ParentNode { get; internal set; }
		public bool HasChildren { get { return Nodes.Count > 0; } }
		public int Level { get { int i = 0; for (var p = ParentNode; p != null; p = p.ParentNode) i++; return i; } }
		public bool Expanded
		{
			get { return bExpanded; }
			set { if (bExpanded != value) { bExpanded = value; TreeList.OnExpandedChanged(this); } }
		}
		public bool Selected
		{
			get { return TreeList.Selection.Contains(this); }
			set { TreeList.SetSelected(this, value); }
		}

		/// <summary>By field name (any case), by index in TreeList.Columns, or by column; reads and writes the row.</summary>
		public object this[object column] { get { return GetValue(column); } set { SetValue(column, value); } }

		/// <summary>null when the source has no such field.</summary>
		public object GetValue(object column)
		{
			DataColumn dc = DataColumnOf(column);
			return dc == null ? null : Row[dc];
		}

		/// <summary>
		/// SetValue is internal in this stub, so outside code can only write a cell through the
		/// indexer; in DevExpress, TreeListNode.SetValue is public.
		/// </summary>
		internal void SetValue(object column, object value)
		{
			DataColumn dc = DataColumnOf(column);
			if (dc == null) return;
			Row[dc] = value ?? DBNull.Value;
			TreeList.Invalidate();
		}

		internal bool Alive { get { return Row.RowState != DataRowState.Deleted && Row.RowState != DataRowState.Detached; } }

		internal DataColumn DataColumnOf(object column)
		{
			string sField = column is int ? TreeList.Columns[(int)column].FieldName
				: column is TreeListColumn ? ((TreeListColumn)column).FieldName : column as string;
			if (string.IsNullOrEmpty(sField) || !Alive) return null;
			return Row.Table.Columns[sField];
		}
	}

	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		internal readonly List<TreeListNode> List = new List<TreeListNode>();
		readonly TreeList oTree;
		readonly TreeListNode oOwner;

		internal TreeListNodes(TreeList tree, TreeListNode owner) { oTree = tree; oOwner = owner; }

		public int Count { get { return List.Count; } }
		public TreeListNode this[int index] { get { return List[index]; } }
		public TreeListNode FirstNode { get { return List.FirstOrDefault(); } }
		public TreeListNode LastNode { get { return List.LastOrDefault(); } }

		/// <summary>Deletes the node's row from its table.</summary>
		public void Remove(TreeListNode node)
		{
			if (node != null && node.Alive) node.Row.Table.Rows.Remove(node.Row);
		}

		/// <summary>On the tree's own Nodes: empties the tree (unbinds it); on a node's Nodes: deletes the child rows.</summary>
		public void Clear()
		{
			if (oOwner == null) oTree.ClearNodes();
			else foreach (TreeListNode oNode in List.ToList()) Remove(oNode);
		}

		public IEnumerator<TreeListNode> GetEnumerator() { return List.ToList().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
	/// <summary>
	/// This namespace has no public types in this stub, unlike DevExpress, where it holds the node
	/// operation classes such as TreeListOperation.
	/// </summary>
	internal static class NamespaceMarker { }
}

namespace DevExpress.XtraTreeList
{
	/// <summary>The selected nodes in the order they were selected; past the end the indexer gives null.</summary>
	public class TreeListMultiSelection : IEnumerable<TreeListNode>
	{
		internal readonly List<TreeListNode> List = new List<TreeListNode>();
		readonly TreeList oTree;

		internal TreeListMultiSelection(TreeList tree) { oTree = tree; }

		public int Count { get { return List.Count; } }
		public TreeListNode this[int index] { get { return index >= 0 && index < List.Count ? List[index] : null; } }
		public void Clear() { oTree.ChangeFocus(oTree.FocusedNode, new TreeListNode[0]); }
		internal bool Contains(TreeListNode node) { return List.Contains(node); }

		public IEnumerator<TreeListNode> GetEnumerator() { return List.ToList().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class TreeListOptionsBehavior
	{
		public bool Editable { get; set; } = true;
		public bool AutoChangeParent { get; set; } = true;
		public bool PopulateServiceColumns { get; set; }
	}

	public class TreeListOptionsSelection
	{
		public bool MultiSelect { get; set; }
		public bool EnableAppearanceFocusedCell { get; set; } = true;
	}

	public class TreeListOptionsView
	{
		public bool ShowRoot { get; set; } = true;
		public bool ShowFocusedFrame { get; set; } = true;
	}

	public class TreeListOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
	}

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; }
	}

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
		public TreeListNode OldNode { get; }
	}

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node)
		{
			Column = column; Value = value;
		}
		public TreeListColumn Column { get; }
		public object Value { get; }
	}

	public class GetCustomNodeCellEditEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node, RepositoryItem item) : base(node)
		{
			Column = column; RepositoryItem = item;
		}
		public TreeListColumn Column { get; }
		public RepositoryItem RepositoryItem { get; set; }
	}

	public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellStyleEventArgs(TreeListColumn column, TreeListNode node, AppearanceObject appearance) : base(node)
		{
			Column = column; Appearance = appearance;
		}
		public TreeListColumn Column { get; }
		public AppearanceObject Appearance { get; }
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
	public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
}
