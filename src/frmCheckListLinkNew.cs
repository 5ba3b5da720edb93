/*
 * Shows a toolbar above a split view holding two read-only, multi-select DevExpress tree lists,
 * each with ID and DESCR columns. Whether the close button is shown depends on the view name
 * passed in. The add button opens a CheckListSearch dialog modally and disposes it once it closes.
 * The form itself loads no data into either tree and reads nothing back from the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CheckList
{
    public class frmCheckListLinkNew : Form
    {
        #region Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraTreeList.TreeList xtlCheckList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDesc;
        private DevExpress.XtraTreeList.TreeList xtlCheckListItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckListLinkNew));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.xtlCheckList = new DevExpress.XtraTreeList.TreeList();
            this.tlcID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlCheckListItem = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItem)).BeginInit();
            this.SuspendLayout();

            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.btnAdd,
                this.toolStripSeparator3,
                this.btnRemove,
                this.toolStripSeparator5,
                this.btnClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";

            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");

            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";

            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");

            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.xtlCheckList);
            this.splitContainer1.Panel2.Controls.Add(this.xtlCheckListItem);

            this.xtlCheckList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.tlcID,
                this.tlcDesc});
            resources.ApplyResources(this.xtlCheckList, "xtlCheckList");
            this.xtlCheckList.Name = "xtlCheckList";
            this.xtlCheckList.OptionsBehavior.Editable = false;
            this.xtlCheckList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlCheckList.OptionsSelection.MultiSelect = true;
            this.xtlCheckList.OptionsView.ShowRoot = false;

            this.tlcID.FieldName = "ID";
            this.tlcID.Name = "tlcID";
            this.tlcID.OptionsColumn.AllowMoveToCustomizationForm = false;

            resources.ApplyResources(this.tlcDesc, "tlcDesc");
            this.tlcDesc.FieldName = "DESCR";
            this.tlcDesc.Name = "tlcDesc";
            this.tlcDesc.OptionsColumn.AllowMoveToCustomizationForm = false;

            this.xtlCheckListItem.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumn1,
                this.treeListColumn2});
            resources.ApplyResources(this.xtlCheckListItem, "xtlCheckListItem");
            this.xtlCheckListItem.Name = "xtlCheckListItem";
            this.xtlCheckListItem.OptionsBehavior.Editable = false;
            this.xtlCheckListItem.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlCheckListItem.OptionsSelection.MultiSelect = true;
            this.xtlCheckListItem.OptionsView.ShowRoot = false;

            this.treeListColumn1.FieldName = "ID";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;

            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "DESCR";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.Name = "frmCheckListLinkNew";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructor

        public frmCheckListLinkNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the view name "Classic" shows the close button; any other value hides it.
        /// </summary>
        public frmCheckListLinkNew(string sView)
        {
            InitializeComponent();

            if (sView == "Classic")
            {
                btnClose.Visible = true;
            }
            else
            {
                btnClose.Visible = false;
            }
        }

        #endregion

        #region Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The search form opens modally, centered on the screen, and is disposed as soon as
            // ShowDialog returns, so nothing can be read from it after that.
            CheckListSearch oSearch = new CheckListSearch();
            oSearch.StartPosition = FormStartPosition.CenterScreen;
            oSearch.ShowDialog();
            oSearch.Dispose();
        }

        #endregion
    }
}
