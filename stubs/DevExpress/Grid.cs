// Stands in for the DevExpress WinForms controls: the GridControl and its GridView, a flat TreeList underneath.
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn : DevExpress.XtraTreeList.Columns.TreeListColumn { }
}

namespace DevExpress.XtraGrid
{
	/// <summary>Shows the rows of DataSource (a DataView) in the columns of MainView; row handle = index in the view.</summary>
	public class GridControl : Control, ISupportInitialize
	{
		GridView oMainView;

		public GridControl()
		{
			// The grid in this stub is drawn by a TreeList with no root lines and passes that
			// list's focus and selection events on to MainView. DevExpress draws its grid with its
			// own view painter.
			List.OptionsView.ShowRoot = false;
			List.FocusedNodeChanged += (s, e) => oMainView?.OnFocusedNodeChanged(e);
			List.SelectionChanged += (s, e) => oMainView?.OnSelectionChanged();
			Controls.Add(List);
		}

		internal TreeList List { get; } = new TreeList { Dock = DockStyle.Fill };

		public GridView MainView
		{
			get { return oMainView; }
			set { oMainView = value; SyncColumns(); }
		}

		public ItemCollection<BaseView> ViewCollection { get; } = new ItemCollection<BaseView>();
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		/// <summary>
		/// This stub always returns the main view, while in DevExpress it can be a detail view that
		/// holds focus.
		/// </summary>
		public BaseView FocusedView { get { return oMainView; } }

		/// <summary>Focuses the first row (FocusedRowChanged), then raises the view's DataSourceChanged.</summary>
		public object DataSource
		{
			get { return List.DataSource; }
			set
			{
				SyncColumns();
				List.DataSource = value;
				oMainView?.OnDataSourceChanged();
			}
		}

		void SyncColumns()
		{
			List.Columns.Clear();
			if (oMainView != null) List.Columns.AddRange(oMainView.Columns.ToArray());
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			SyncColumns();
		}

		public void BeginInit() { }
		public void EndInit() { SyncColumns(); }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle;
		}
		public int PrevFocusedRowHandle { get; }
		public int FocusedRowHandle { get; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsView
	{
		public bool ColumnAutoWidth { get; set; } = true;
		public bool ShowGroupPanel { get; set; } = true;
	}

	/// <summary>No focused row is handle int.MinValue.</summary>
	public class GridView : BaseView
	{
		public GridControl GridControl { get; set; }
		public ItemCollection<GridColumn> Columns { get; } = new ItemCollection<GridColumn>();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
		public event EventHandler DataSourceChanged;

		TreeList List { get { return GridControl?.List; } }
		static int Handle(TreeListNode node) { return node == null ? int.MinValue : node.Id; }

		public int FocusedRowHandle
		{
			get { return Handle(List?.FocusedNode); }
			set { if (List != null) List.FocusedNode = List.Nodes.FirstOrDefault(n => n.Id == value); }
		}

		public int SelectedRowsCount { get { return List == null ? 0 : List.Selection.Count; } }
		public int[] GetSelectedRows() { return List == null ? new int[0] : List.Selection.Select(n => n.Id).ToArray(); }

		public DataRow GetDataRow(int rowHandle)
		{
			DataView oView = List?.View;
			return oView != null && rowHandle >= 0 && rowHandle < oView.Count ? oView[rowHandle].Row : null;
		}

		internal void OnFocusedNodeChanged(FocusedNodeChangedEventArgs e)
		{
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(Handle(e.OldNode), Handle(e.Node)));
		}

		internal void OnSelectionChanged() { SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs()); }
		internal void OnDataSourceChanged() { DataSourceChanged?.Invoke(this, EventArgs.Empty); }
	}
}
