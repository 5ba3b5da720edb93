// Stands in for the DevExpress WinForms controls: the TreeList, drawn on System.Windows.Forms and bound to a DataView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	/// <summary>
	/// Rows of a DataView, as a tree when KeyFieldName and ParentFieldName name fields of it (a row whose
	/// parent key is empty, equals RootValue or matches no row is a root), else as a flat list.
	/// A user click focuses and selects a node (Ctrl/Shift add to the selection with MultiSelect); every
	/// focus change, by user or code, raises FocusedNodeChanged, AfterFocusNode, then SelectionChanged.
	/// A click on a tick box toggles it (ShowingEditor, CheckedChanged, CellValueChanged); a click on the
	/// focused cell, F2 or typing opens a text editor, posted on Enter, on leaving it or by PostEditor.
	/// </summary>
	public class TreeList : Control, ISupportInitialize
	{
		const int Indent = 16;
		object oDataSource;
		DataView oView;
		string sKeyField = "", sParentField = "";
		Dictionary<DataRow, TreeListNode> oByRow = new Dictionary<DataRow, TreeListNode>();
		List<TreeListNode> oAll = new List<TreeListNode>();
		readonly List<TreeListNode> oShown = new List<TreeListNode>();
		TreeListNode oFocused, oAnchor;
		TreeListColumn oFocusedColumn;
		int iTop;
		bool bAnyChildren;
		readonly VScrollBar oScroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
		readonly CellEditor oEdit = new CellEditor { Visible = false };
		TreeListNode oEditNode, oPendNode;
		TreeListColumn oEditColumn, oPendColumn;
		object oPendValue;
		bool bEditing, bPending;

		class CellEditor : TextBox
		{
			protected override bool IsInputKey(Keys keyData)
			{
				Keys k = keyData & Keys.KeyCode;
				return k == Keys.Enter || k == Keys.Escape || base.IsInputKey(keyData);
			}
		}

		public TreeList()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			TabStop = true;
			Columns = new TreeListColumnCollection(this);
			Nodes = new TreeListNodes(this, null);
			Selection = new TreeListMultiSelection(this);
			oScroll.ValueChanged += (s, e) => { CloseEditor(true); iTop = oScroll.Value; Invalidate(); };
			oEdit.KeyDown += Edit_KeyDown;
			oEdit.Leave += (s, e) => CloseEditor(true, false);
			Controls.Add(oScroll);
			Controls.Add(oEdit);
		}

		public TreeListColumnCollection Columns { get; }
		public TreeListNodes Nodes { get; }
		public TreeListMultiSelection Selection { get; }
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
		public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
		public object RootValue { get; set; }

		public event EventHandler SelectionChanged;
		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event NodeEventHandler AfterFocusNode;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CancelEventHandler ShowingEditor;
		public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
		public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

		internal DataView View { get { return oView; } }

		/// <summary>A DataView (or DataTable); anything else, such as null or "", empties the list. Focuses the first node.</summary>
		public object DataSource
		{
			get { return oDataSource; }
			set
			{
				CloseEditor(false);
				bPending = false;
				if (oView != null) oView.ListChanged -= View_ListChanged;
				oDataSource = value;
				// Only a DataView or a DataTable is bound in this stub. DevExpress also binds
				// other lists, such as an IList or a BindingSource.
				oView = value as DataView ?? (value as DataTable)?.DefaultView;
				if (oView != null) oView.ListChanged += View_ListChanged;
				oByRow = new Dictionary<DataRow, TreeListNode>();
				TreeListNode oOld = oFocused;
				TreeListNode[] oBefore = Selection.List.ToArray();
				oFocused = oAnchor = null;
				Selection.List.Clear();
				iTop = 0;
				Rebuild();
				oFocused = oAnchor = Nodes.FirstNode;
				if (oFocused != null) Selection.List.Add(oFocused);
				RaiseFocusEvents(oOld, oBefore);
			}
		}

		public string KeyFieldName { get { return sKeyField; } set { sKeyField = value ?? ""; Rebuild(); } }
		public string ParentFieldName { get { return sParentField; } set { sParentField = value ?? ""; Rebuild(); } }

		public TreeListNode FocusedNode
		{
			get { return oFocused; }
			set { oAnchor = value; ChangeFocus(value, value == null ? new TreeListNode[0] : new[] { value }); }
		}

		public TreeListColumn FocusedColumn
		{
			get { return oFocusedColumn != null && Columns.Contains(oFocusedColumn) ? oFocusedColumn : ShownColumns().FirstOrDefault(); }
			set { CloseEditor(true); oFocusedColumn = value; }
		}

		/// <summary>Empties the tree and unbinds it (DataSource becomes null).</summary>
		public void ClearNodes() { DataSource = null; }

		public void ExpandAll() { foreach (TreeListNode oNode in oAll) oNode.bExpanded = true; BuildShown(); }

		public void CollapseAll()
		{
			foreach (TreeListNode oNode in oAll) oNode.bExpanded = false;
			BuildShown();
			if (oFocused != null && !oShown.Contains(oFocused)) FocusedNode = Root(oFocused);
		}

		public TreeListNode FindNodeByKeyID(object keyID)
		{
			DataColumn dc = Field(sKeyField);
			string sKey = Key(keyID);
			return dc == null || sKey == null ? null : oAll.FirstOrDefault(n => Key(n.Row[dc]) == sKey);
		}

		/// <summary>Expands the node's parents and scrolls it into view.</summary>
		public void MakeNodeVisible(TreeListNode node)
		{
			if (node == null) return;
			bool bChanged = false;
			for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode)
				if (!p.bExpanded) { p.bExpanded = true; bChanged = true; }
			if (bChanged) BuildShown();
			int i = oShown.IndexOf(node);
			if (i < 0) return;
			if (i < iTop) iTop = i;
			else if (i >= iTop + PageRows) iTop = i - PageRows + 1;
			UpdateScroll();
		}

		/// <summary>Writes the value being edited (typed text or a toggled tick) to the row and raises CellValueChanged.</summary>
		public void PostEditor()
		{
			CloseEditor(true);
			if (!bPending) return;
			bPending = false;
			Commit(oPendNode, oPendColumn, oPendValue);
		}

		public void EndCurrentEdit() { PostEditor(); }
		public void BeginInit() { }
		public void EndInit() { Relayout(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing && oView != null) oView.ListChanged -= View_ListChanged;
			base.Dispose(disposing);
		}

		// ---- data ----

		void View_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged) { Invalidate(); return; }
			CloseEditor(false);
			TreeListNode oOld = oFocused;
			TreeListNode[] oBefore = Selection.List.ToArray();
			int iPos = oShown.IndexOf(oFocused);
			bool bWasEmpty = oShown.Count == 0;
			Rebuild();
			Selection.List.RemoveAll(n => !IsCurrent(n));
			if ((oFocused != null && !IsCurrent(oFocused)) || (oFocused == null && bWasEmpty))
			{
				oFocused = oShown.Count == 0 ? null : oShown[Math.Min(Math.Max(iPos, 0), oShown.Count - 1)];
				oAnchor = oFocused;
				Selection.List.Clear();
				if (oFocused != null) Selection.List.Add(oFocused);
			}
			RaiseFocusEvents(oOld, oBefore);
		}

		bool IsCurrent(TreeListNode node)
		{
			TreeListNode oNode;
			return node != null && oByRow.TryGetValue(node.Row, out oNode) && oNode == node;
		}

		DataColumn Field(string name)
		{
			return oView == null || string.IsNullOrEmpty(name) ? null : oView.Table.Columns[name];
		}

		static string Key(object value)
		{
			return value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>Makes the nodes again from the view, keeping each row's node (and its expanded state).</summary>
		void Rebuild()
		{
			var oMap = new Dictionary<DataRow, TreeListNode>();
			var oNodes = new List<TreeListNode>();
			Nodes.List.Clear();
			for (int i = 0; oView != null && i < oView.Count; i++)
			{
				DataRow oRow = oView[i].Row;
				TreeListNode oNode;
				if (!oByRow.TryGetValue(oRow, out oNode)) oNode = new TreeListNode(this, oRow);
				oNode.Id = i;
				oNode.ParentNode = null;
				oNode.Nodes.List.Clear();
				oMap[oRow] = oNode;
				oNodes.Add(oNode);
			}
			DataColumn dcKey = Field(sKeyField), dcParent = Field(sParentField);
			bool bTree = dcKey != null && dcParent != null;
			var oKeys = new Dictionary<string, TreeListNode>();
			if (bTree)
				foreach (TreeListNode oNode in oNodes)
				{
					string sKey = Key(oNode.Row[dcKey]);
					if (sKey != null && !oKeys.ContainsKey(sKey)) oKeys[sKey] = oNode;
				}
			string sRoot = Key(RootValue);
			foreach (TreeListNode oNode in oNodes)
			{
				TreeListNode oParent = null;
				string sParent = bTree ? Key(oNode.Row[dcParent]) : null;
				if (sParent != null && sParent != sRoot) oKeys.TryGetValue(sParent, out oParent);
				for (TreeListNode p = oParent; p != null; p = p.ParentNode)
					if (p == oNode) { oParent = null; break; }
				oNode.ParentNode = oParent;
				(oParent == null ? Nodes : oParent.Nodes).List.Add(oNode);
			}
			oByRow = oMap;
			oAll = oNodes;
			bAnyChildren = oNodes.Any(n => n.Nodes.Count > 0);
			BuildShown();
		}

		void BuildShown()
		{
			oShown.Clear();
			AddShown(Nodes);
			UpdateScroll();
		}

		void AddShown(TreeListNodes nodes)
		{
			foreach (TreeListNode oNode in nodes.List)
			{
				oShown.Add(oNode);
				if (oNode.bExpanded) AddShown(oNode.Nodes);
			}
		}

		static TreeListNode Root(TreeListNode node)
		{
			while (node.ParentNode != null && !node.ParentNode.bExpanded) node = node.ParentNode;
			return node;
		}

		internal void OnExpandedChanged(TreeListNode node)
		{
			CloseEditor(true);
			BuildShown();
			if (oFocused != null && !oShown.Contains(oFocused)) FocusedNode = node;
		}

		// ---- focus and selection ----

		/// <summary>Sets the focused node and the selection, then raises the events for what changed.</summary>
		internal void ChangeFocus(TreeListNode focus, IEnumerable<TreeListNode> selection)
		{
			PostEditor();
			List<TreeListNode> oNew = selection.Where(n => n != null).Distinct().ToList();
			TreeListNode oOld = oFocused;
			TreeListNode[] oBefore = Selection.List.ToArray();
			oFocused = focus;
			Selection.List.Clear();
			Selection.List.AddRange(oNew);
			MakeNodeVisible(focus);
			RaiseFocusEvents(oOld, oBefore);
		}

		internal void SetSelected(TreeListNode node, bool selected)
		{
			if (!OptionsSelection.MultiSelect)
			{
				if (selected) FocusedNode = node;
				else if (Selection.Contains(node)) ChangeFocus(oFocused, new TreeListNode[0]);
			}
			else if (selected != Selection.Contains(node))
				ChangeFocus(oFocused, selected ? Selection.List.Concat(new[] { node }) : Selection.List.Where(n => n != node));
		}

		void RaiseFocusEvents(TreeListNode oldFocus, TreeListNode[] oldSelection)
		{
			Invalidate();
			if (oldFocus != oFocused)
			{
				FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oldFocus, oFocused));
				if (oFocused != null) AfterFocusNode?.Invoke(this, new NodeEventArgs(oFocused));
			}
			if (!oldSelection.SequenceEqual(Selection.List)) SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		void UserSelect(TreeListNode node)
		{
			bool bMulti = OptionsSelection.MultiSelect;
			if (bMulti && (ModifierKeys & Keys.Control) != 0)
			{
				oAnchor = node;
				ChangeFocus(node, Selection.Contains(node) ? Selection.List.Where(n => n != node) : Selection.List.Concat(new[] { node }));
			}
			else if (bMulti && (ModifierKeys & Keys.Shift) != 0 && oShown.Contains(oAnchor))
			{
				int a = oShown.IndexOf(oAnchor), b = oShown.IndexOf(node);
				ChangeFocus(node, oShown.GetRange(Math.Min(a, b), Math.Abs(a - b) + 1));
			}
			else FocusedNode = node;
		}

		// ---- editing ----

		RepositoryItem EditorFor(TreeListNode node, TreeListColumn column)
		{
			var e = new GetCustomNodeCellEditEventArgs(column, node, column.ColumnEdit);
			CustomNodeCellEdit?.Invoke(this, e);
			return e.RepositoryItem;
		}

		bool CanEdit(TreeListNode node, TreeListColumn column, RepositoryItem item)
		{
			if (node == null || column == null || !OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit
				|| column.OptionsColumn.ReadOnly || (item != null && item.ReadOnly)) return false;
			DataColumn dc = node.DataColumnOf(column);
			return dc != null && !dc.ReadOnly;
		}

		bool AskShowEditor()
		{
			var e = new CancelEventArgs();
			ShowingEditor?.Invoke(this, e);
			return !e.Cancel;
		}

		static bool IsChecked(RepositoryItemCheckEdit item, object value)
		{
			if (value is bool) return (bool)value;
			return Key(value) != null && Key(value) == Key(item.ValueChecked);
		}

		object CellValue(TreeListNode node, TreeListColumn column)
		{
			return bPending && node == oPendNode && column == oPendColumn ? oPendValue : node.GetValue(column);
		}

		void Toggle(TreeListNode node, TreeListColumn column)
		{
			var oCheck = EditorFor(node, column) as RepositoryItemCheckEdit;
			if (oCheck == null || !CanEdit(node, column, oCheck) || !AskShowEditor()) return;
			oPendNode = node;
			oPendColumn = column;
			oPendValue = IsChecked(oCheck, node.GetValue(column)) ? oCheck.ValueUnchecked : oCheck.ValueChecked;
			bPending = true;
			Invalidate();
			oCheck.RaiseChanged(this);
			PostEditor();
		}

		void ShowEditor(string text)
		{
			TreeListNode oNode = oFocused;
			TreeListColumn oColumn = FocusedColumn;
			if (bEditing || oNode == null || oColumn == null) return;
			RepositoryItem oItem = EditorFor(oNode, oColumn);
			if (oItem is RepositoryItemCheckEdit || !CanEdit(oNode, oColumn, oItem) || !AskShowEditor()) return;
			MakeNodeVisible(oNode);
			Rectangle r = ContentBounds(oNode, oColumn);
			if (r.Width <= 0) return;
			// Every editable non-tick cell is edited with a plain text box in this stub, with no
			// spin, date, memo or drop-down buttons. DevExpress shows the editor that matches the
			// repository item.
			var oText = oItem as RepositoryItemTextEdit;
			oEditNode = oNode;
			oEditColumn = oColumn;
			bEditing = true;
			oEdit.MaxLength = oText != null && oText.MaxLength > 0 ? oText.MaxLength : 32767;
			oEdit.Font = Font;
			oEdit.Bounds = new Rectangle(r.X, r.Y + 1, r.Width, r.Height - 2);
			oEdit.Text = text ?? Convert.ToString(oNode.GetValue(oColumn), CultureInfo.CurrentCulture);
			oEdit.Visible = true;
			oEdit.Focus();
			if (text == null) oEdit.SelectAll(); else oEdit.SelectionStart = oEdit.Text.Length;
		}

		void CloseEditor(bool post, bool refocus = true)
		{
			if (!bEditing) return;
			bEditing = false;
			bool bHadFocus = oEdit.Focused;
			string sText = oEdit.Text;
			oEdit.Visible = false;
			if (bHadFocus && refocus) Focus();
			object oValue;
			if (post && TryParse(sText, oEditNode, oEditColumn, out oValue)) Commit(oEditNode, oEditColumn, oValue);
		}

		bool TryParse(string text, TreeListNode node, TreeListColumn column, out object value)
		{
			value = DBNull.Value;
			DataColumn dc = node.DataColumnOf(column);
			if (dc == null) return false;
			if (dc.DataType == typeof(string)) { value = text; return true; }
			if (text.Trim().Length == 0) return dc.AllowDBNull;
			// The text is converted only with the current culture, and Mask.EditMask is never
			// applied. DevExpress enforces the mask while the user types.
			try { value = Convert.ChangeType(text, dc.DataType, CultureInfo.CurrentCulture); }
			catch { return false; }
			var oSpin = EditorFor(node, column) as RepositoryItemSpinEdit;
			return oSpin == null || oSpin.MaxValue == 0 || Convert.ToDecimal(value) <= oSpin.MaxValue;
		}

		void Commit(TreeListNode node, TreeListColumn column, object value)
		{
			if (node == null || !node.Alive || Key(node.GetValue(column)) == Key(value)) { Invalidate(); return; }
			node.SetValue(column, value);
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
		}

		void Edit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) CloseEditor(true);
			else if (e.KeyCode == Keys.Escape) CloseEditor(false);
			else return;
			e.Handled = e.SuppressKeyPress = true;
		}

		// ---- layout and painting ----

		int RowHeight { get { return Font.Height + 6; } }
		int HeaderHeight { get { return Font.Height + 8; } }
		int PageRows { get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / RowHeight); } }

		internal void Relayout() { UpdateScroll(); }

		List<TreeListColumn> ShownColumns()
		{
			return Columns.Where(c => c.Visible).OrderBy(c => c.Order).ToList();
		}

		/// <summary>The shown columns with their x and width, stretched or shrunk to fill the width.</summary>
		List<Tuple<TreeListColumn, int, int>> ColumnBounds()
		{
			List<TreeListColumn> oCols = ShownColumns();
			// In this stub, columns are always scaled to the client width, with no horizontal
			// scroll bar. DevExpress does this only when its view options ask for automatic column
			// width. For example, widths of 100 and 50 in a 300-pixel client area become 200 and
			// 100.
			int iWidth = ClientSize.Width - (oScroll.Visible ? oScroll.Width : 0);
			int iSum = Math.Max(1, oCols.Sum(c => c.Width)), x = 0;
			var oResult = new List<Tuple<TreeListColumn, int, int>>();
			for (int i = 0; i < oCols.Count; i++)
			{
				int w = i == oCols.Count - 1 ? iWidth - x : oCols[i].Width * iWidth / iSum;
				oResult.Add(Tuple.Create(oCols[i], x, w));
				x += w;
			}
			return oResult;
		}

		int IndentOf(TreeListNode node) { return node.Level * Indent + (bAnyChildren ? Indent : 0); }

		Rectangle ContentBounds(TreeListNode node, TreeListColumn column)
		{
			int iRow = oShown.IndexOf(node) - iTop;
			List<Tuple<TreeListColumn, int, int>> oCols = ColumnBounds();
			int k = oCols.FindIndex(t => t.Item1 == column);
			if (iRow < 0 || iRow >= PageRows || k < 0) return Rectangle.Empty;
			int iIndent = k == 0 ? IndentOf(node) : 0;
			return new Rectangle(oCols[k].Item2 + iIndent + 2, HeaderHeight + iRow * RowHeight, oCols[k].Item3 - iIndent - 4, RowHeight);
		}

		static Rectangle CheckBounds(Rectangle content)
		{
			return new Rectangle(content.X + Math.Max(0, (content.Width - 13) / 2), content.Y + (content.Height - 13) / 2, 13, 13);
		}

		void UpdateScroll()
		{
			int iPage = PageRows;
			iTop = Math.Max(0, Math.Min(iTop, oShown.Count - iPage));
			oScroll.Visible = oShown.Count > iPage;
			if (oScroll.Visible)
			{
				oScroll.Maximum = oShown.Count - 1;
				oScroll.LargeChange = iPage;
				oScroll.Value = iTop;
			}
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			CloseEditor(true);
			base.OnResize(e);
			UpdateScroll();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			List<Tuple<TreeListColumn, int, int>> oCols = ColumnBounds();
			int iRowH = RowHeight, iHeadH = HeaderHeight;
			const TextFormatFlags Flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
			using (var oLine = new Pen(Color.FromArgb(220, 220, 220)))
			{
				foreach (var c in oCols)
				{
					var r = new Rectangle(c.Item2, 0, c.Item3, iHeadH);
					g.FillRectangle(SystemBrushes.Control, r);
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
					TextRenderer.DrawText(g, c.Item1.Caption, Font, Rectangle.Inflate(r, -4, 0), SystemColors.ControlText, Flags);
				}
				for (int i = iTop; i < oShown.Count && iHeadH + (i - iTop) * iRowH < ClientSize.Height; i++)
				{
					TreeListNode oNode = oShown[i];
					int y = iHeadH + (i - iTop) * iRowH;
					bool bSelected = Selection.Contains(oNode);
					for (int k = 0; k < oCols.Count; k++)
					{
						TreeListColumn oColumn = oCols[k].Item1;
						var rCell = new Rectangle(oCols[k].Item2, y, oCols[k].Item3, iRowH);
						var oLook = new AppearanceObject();
						NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(oColumn, oNode, oLook));
						// Only the BackColor from the cell style is used, and a selected row
						// always paints the system highlight over it. DevExpress also applies
						// other appearance settings, such as fore color and font.
						Color cBack = bSelected ? SystemColors.Highlight : oLook.BackColor.IsEmpty ? BackColor : oLook.BackColor;
						using (var oBrush = new SolidBrush(cBack)) g.FillRectangle(oBrush, rCell);
						int iIndent = k == 0 ? IndentOf(oNode) : 0;
						if (k == 0 && oNode.HasChildren) DrawExpander(g, rCell.X + oNode.Level * Indent + 3, y + (iRowH - 9) / 2, oNode.bExpanded);
						var rContent = new Rectangle(rCell.X + iIndent + 2, y, rCell.Width - iIndent - 4, iRowH);
						RepositoryItem oItem = EditorFor(oNode, oColumn);
						var oCheck = oItem as RepositoryItemCheckEdit;
						if (oCheck != null && oNode.DataColumnOf(oColumn) != null)
							ControlPaint.DrawCheckBox(g, CheckBounds(rContent), ButtonState.Flat | (IsChecked(oCheck, CellValue(oNode, oColumn)) ? ButtonState.Checked : ButtonState.Normal));
						else if (oCheck == null)
							TextRenderer.DrawText(g, CellText(oNode, oColumn, oItem), Font, rContent, bSelected ? SystemColors.HighlightText : ForeColor, Flags);
						g.DrawLine(oLine, rCell.Right - 1, y, rCell.Right - 1, rCell.Bottom - 1);
						g.DrawLine(oLine, rCell.X, rCell.Bottom - 1, rCell.Right - 1, rCell.Bottom - 1);
					}
				}
			}
			if (Focused && oFocused != null && oShown.IndexOf(oFocused) >= iTop)
			{
				int y = iHeadH + (oShown.IndexOf(oFocused) - iTop) * iRowH;
				ControlPaint.DrawFocusRectangle(g, new Rectangle(0, y, ClientSize.Width - (oScroll.Visible ? oScroll.Width : 0), iRowH));
			}
			g.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
		}

		static void DrawExpander(Graphics g, int x, int y, bool expanded)
		{
			g.FillRectangle(Brushes.White, x, y, 8, 8);
			g.DrawRectangle(Pens.Gray, x, y, 8, 8);
			g.DrawLine(Pens.Black, x + 2, y + 4, x + 6, y + 4);
			if (!expanded) g.DrawLine(Pens.Black, x + 4, y + 2, x + 4, y + 6);
		}

		string CellText(TreeListNode node, TreeListColumn column, RepositoryItem item)
		{
			object oValue = CellValue(node, column);
			if (oValue == null || oValue is DBNull) return "";
			var oCombo = item as RepositoryItemImageComboBox;
			if (oCombo != null)
			{
				// Only the Description of the matching item is drawn, and its ImageIndex is
				// ignored. DevExpress draws the item's image beside the text when images are
				// assigned.
				ImageComboBoxItem oMatch = oCombo.Items.FirstOrDefault(i => Key(i.Value) == Key(oValue));
				return oMatch == null ? "" : oMatch.Description;
			}
			var oText = item as RepositoryItemTextEdit;
			if (oText != null && oText.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(oText.DisplayFormat.FormatString) && oValue is IFormattable)
				return ((IFormattable)oValue).ToString(oText.DisplayFormat.FormatString, CultureInfo.CurrentCulture);
			return Convert.ToString(oValue, CultureInfo.CurrentCulture);
		}

		// ---- mouse and keyboard ----

		bool HitTest(Point p, out TreeListNode node, out TreeListColumn column)
		{
			node = null; column = null;
			// A click on the header row does nothing in this stub. In DevExpress, headers sort,
			// move and resize columns.
			if (p.Y < HeaderHeight) return false;
			int i = iTop + (p.Y - HeaderHeight) / RowHeight;
			var c = ColumnBounds().FirstOrDefault(t => p.X >= t.Item2 && p.X < t.Item2 + t.Item3);
			if (i >= oShown.Count || c == null) return false;
			node = oShown[i];
			column = c.Item1;
			return true;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!Focused) Focus();
			CloseEditor(true);
			base.OnMouseDown(e);
			TreeListNode oNode;
			TreeListColumn oColumn;
			if (e.Button != MouseButtons.Left || !HitTest(e.Location, out oNode, out oColumn)) return;
			int iExpander = oNode.Level * Indent;
			if (oColumn == ShownColumns()[0] && oNode.HasChildren && e.X >= iExpander && e.X < iExpander + Indent)
			{
				oNode.Expanded = !oNode.Expanded;
				return;
			}
			bool bWasFocusedCell = oNode == oFocused && oColumn == oFocusedColumn && Selection.Count == 1 && ModifierKeys == Keys.None;
			oFocusedColumn = oColumn;
			UserSelect(oNode);
			if (EditorFor(oNode, oColumn) is RepositoryItemCheckEdit)
			{
				if (Rectangle.Inflate(CheckBounds(ContentBounds(oNode, oColumn)), 4, 4).Contains(e.Location)) Toggle(oNode, oColumn);
			}
			else if (bWasFocusedCell) ShowEditor(null);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			CloseEditor(true);
			iTop -= e.Delta / 120 * 3;
			UpdateScroll();
		}

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End:
				case Keys.PageUp: case Keys.PageDown: case Keys.Space: case Keys.Enter: return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			int i = oShown.IndexOf(oFocused);
			switch (e.KeyCode)
			{
				case Keys.Up: i--; break;
				case Keys.Down: i++; break;
				case Keys.Home: i = 0; break;
				case Keys.End: i = oShown.Count - 1; break;
				case Keys.PageUp: i -= PageRows; break;
				case Keys.PageDown: i += PageRows; break;
				case Keys.Left:
					if (oFocused == null) return;
					if (oFocused.Expanded) oFocused.Expanded = false;
					else if (oFocused.ParentNode != null) FocusedNode = oFocused.ParentNode;
					return;
				case Keys.Right:
					if (oFocused != null) oFocused.Expanded = true;
					return;
				case Keys.Space:
					if (oFocused != null && FocusedColumn != null && EditorFor(oFocused, FocusedColumn) is RepositoryItemCheckEdit)
					{
						Toggle(oFocused, FocusedColumn);
						e.SuppressKeyPress = true;
					}
					return;
				case Keys.F2: case Keys.Enter:
					ShowEditor(null);
					return;
				default: return;
			}
			if (oShown.Count == 0) return;
			TreeListNode oNode = oShown[Math.Max(0, Math.Min(i, oShown.Count - 1))];
			if (e.Shift && OptionsSelection.MultiSelect) UserSelect(oNode);
			else FocusedNode = oNode;
			e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!char.IsControl(e.KeyChar) && !bEditing) ShowEditor(e.KeyChar.ToString());
		}
	}
}
