namespace CheckList {
    public class CheckListSearch : System.Windows.Forms.Form
    {

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton tsbtnSelect;
        private System.Windows.Forms.ToolStripButton tsbtnSearch;
        private System.Windows.Forms.ToolStripButton tsbtnClear;
        private System.Windows.Forms.Panel pnlChangeReasonDetails;
        private DevExpress.XtraTreeList.TreeList xtlCheckListItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCheckList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCHKL_ID;
        private System.Windows.Forms.Panel pnlBasic;
        private System.Windows.Forms.GroupBox gbxDetails;
        private System.Windows.Forms.TextBox txtItemDescr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton tsbtnCancel;
        private System.Windows.Forms.ToolStrip TS_CheckList;


        #region Methods

        public CheckListSearch()
        {
           
            this.InitializeComponent();
         
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckListSearch));
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelect = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
            this.pnlChangeReasonDetails = new System.Windows.Forms.Panel();
            this.xtlCheckListItems = new DevExpress.XtraTreeList.TreeList();
            this.tlcCheckList = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCHKL_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pnlBasic = new System.Windows.Forms.Panel();
            this.gbxDetails = new System.Windows.Forms.GroupBox();
            this.txtItemDescr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tsbtnCancel = new System.Windows.Forms.ToolStripButton();
            this.TS_CheckList = new System.Windows.Forms.ToolStrip();
            this.pnlChangeReasonDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItems)).BeginInit();
            this.pnlBasic.SuspendLayout();
            this.gbxDetails.SuspendLayout();
            this.TS_CheckList.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            // 
            // tsbtnSelect
            // 
            resources.ApplyResources(this.tsbtnSelect, "tsbtnSelect");
            this.tsbtnSelect.Name = "tsbtnSelect";
            // 
            // tsbtnSearch
            // 
            resources.ApplyResources(this.tsbtnSearch, "tsbtnSearch");
            this.tsbtnSearch.Name = "tsbtnSearch";
            // 
            // tsbtnClear
            // 
            resources.ApplyResources(this.tsbtnClear, "tsbtnClear");
            this.tsbtnClear.Name = "tsbtnClear";
            // 
            // pnlChangeReasonDetails
            // 
            this.pnlChangeReasonDetails.Controls.Add(this.xtlCheckListItems);
            resources.ApplyResources(this.pnlChangeReasonDetails, "pnlChangeReasonDetails");
            this.pnlChangeReasonDetails.Name = "pnlChangeReasonDetails";
            // 
            // xtlCheckListItems
            // 
            this.xtlCheckListItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCheckList,
            this.tlcCHKL_ID});
            resources.ApplyResources(this.xtlCheckListItems, "xtlCheckListItems");
            this.xtlCheckListItems.Name = "xtlCheckListItems";
            this.xtlCheckListItems.OptionsBehavior.Editable = false;
            this.xtlCheckListItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlCheckListItems.OptionsView.ShowFocusedFrame = false;
            this.xtlCheckListItems.OptionsView.ShowRoot = false;
            // 
            // tlcCheckList
            // 
            resources.ApplyResources(this.tlcCheckList, "tlcCheckList");
            this.tlcCheckList.FieldName = "DESCR";
            this.tlcCheckList.Name = "tlcCheckList";
            this.tlcCheckList.OptionsColumn.AllowEdit = false;
            this.tlcCheckList.OptionsColumn.ReadOnly = true;
            // 
            // tlcCHKL_ID
            // 
            resources.ApplyResources(this.tlcCHKL_ID, "tlcCHKL_ID");
            this.tlcCHKL_ID.FieldName = "CHK_ID";
            this.tlcCHKL_ID.Name = "tlcCHKL_ID";
            // 
            // pnlBasic
            // 
            this.pnlBasic.Controls.Add(this.gbxDetails);
            resources.ApplyResources(this.pnlBasic, "pnlBasic");
            this.pnlBasic.Name = "pnlBasic";
            // 
            // gbxDetails
            // 
            this.gbxDetails.Controls.Add(this.txtItemDescr);
            this.gbxDetails.Controls.Add(this.label1);
            resources.ApplyResources(this.gbxDetails, "gbxDetails");
            this.gbxDetails.Name = "gbxDetails";
            this.gbxDetails.TabStop = false;
            // 
            // txtItemDescr
            // 
            resources.ApplyResources(this.txtItemDescr, "txtItemDescr");
            this.txtItemDescr.Name = "txtItemDescr";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tsbtnCancel
            // 
            resources.ApplyResources(this.tsbtnCancel, "tsbtnCancel");
            this.tsbtnCancel.Name = "tsbtnCancel";
            // 
            // TS_CheckList
            // 
            this.TS_CheckList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSearch,
            this.tsbtnSelect,
            this.toolStripButton3,
            this.tsbtnClear,
            this.tsbtnCancel});
            resources.ApplyResources(this.TS_CheckList, "TS_CheckList");
            this.TS_CheckList.Name = "TS_CheckList";
            this.TS_CheckList.TabStop = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlChangeReasonDetails);
            this.Controls.Add(this.pnlBasic);
            this.Controls.Add(this.TS_CheckList);
            this.MaximizeBox = false;
            this.Name = "CheckListSearch";
            this.pnlChangeReasonDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItems)).EndInit();
            this.pnlBasic.ResumeLayout(false);
            this.gbxDetails.ResumeLayout(false);
            this.gbxDetails.PerformLayout();
            this.TS_CheckList.ResumeLayout(false);
            this.TS_CheckList.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
