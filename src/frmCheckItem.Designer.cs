namespace CheckList
{
    public class frmCheckItem : System.Windows.Forms.Form
    {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtChk;
        private System.Windows.Forms.Label lblCheckListDescription;
        private System.Windows.Forms.GroupBox gbxDetails;
        private System.Windows.Forms.TextBox txtCheckItemDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnAdd;
        private DevExpress.XtraTreeList.TreeList xtlCLDetails;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCheckListDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCHK_DET_ID;
        private System.Windows.Forms.Button btnClear;


        #region Methods
       
        public frmCheckItem(ref Shared.Tools roTools)
        {
            this.InitializeComponent();
            oTools = roTools;
          
        }
        public frmCheckItem(ref Shared.Tools roTools, string CheckHeaderDesciption, int ChkID)
        {
            this.InitializeComponent();
            oTools = roTools;
            sChkHdrDesciption = CheckHeaderDesciption;
            iChkID = ChkID;
          
        }

        private void frmCheckItem_Load(object sender, System.EventArgs e)
        {
            try
            {
                FormLoad();
                Shared.CWEIManager oCWEIManager = null;
                object oMainForm = null;
                oCWEIManager = new Shared.CWEIManager(ref oTools);
                oMainForm = this;
                string sErr = "";
                oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oMainForm, ref sErr);

            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1430"), 400031, true) + System.Environment.NewLine + ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmCheckItem_Load", this.Name, "CheckList");
                }
                catch
                {
                }
            }
        }

       
        private void xtlCLDetails_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (xtlCLDetails.Selection[0] != null)
                {
                    sCheckItemDesciption = xtlCLDetails.Selection[0][0].ToString();
                    iCheckItemID = System.Convert.ToInt32(xtlCLDetails.Selection[0]["CHK_DET_ID"].ToString());

                    txtCheckItemDescription.Text = sCheckItemDesciption;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3482"), 400032, true) + System.Environment.NewLine + ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "xtlCLDetails_SelectionChanged", this.Name, "CheckList");
                }
                catch
                {
                }
            }
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                AddCheckItem();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnAdd_Click", this.Name, "CheckList");
                }
                catch { }
            }
        }

        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                UpdateCheckItem();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1015"), 400033, true) + System.Environment.NewLine + ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnUpdate_Click", this.Name, "CheckList");
                }
                catch
                {
                }
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                DeleteCheckItem();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_701"), 400034, true) + System.Environment.NewLine + ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnDelete_Click", this.Name, "CheckList");
                }
                catch
                {
                }
            }
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            txtCheckItemDescription.Text = "";
        }
       
        private int PopulateGridDetailsForHeader(int iChkID)
        {
            iRet = 1;
            try
            {
                oDsCheckItems = new System.Data.DataSet();
                sSQL = new string[1];
                sSQL[0] = "*,SELECT CHKL_ITEMS.DESCR AS DESCR , CHKL_DTL_MSTR.CHK_DET_ID AS CHK_DET_ID FROM CHKL_ITEMS INNER JOIN CHKL_DTL_MSTR ON CHKL_ITEMS.ID = CHKL_DTL_MSTR.CHK_DET_ID WHERE (CHKL_DTL_MSTR.CHK_ID = " + iChkID + ")";
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsCheckItems, ref sErr);

                if (iRet < 0)
                {
                    throw new System.Exception(oTools.GetMessage(sErr, 400035, true));
                }
                xtlCLDetails.DataSource = "";
                xtlCLDetails.DataSource = oDsCheckItems.Tables[0].DefaultView;
                xtlCLDetails.KeyFieldName = "CHK_DET_Id";

            }
            catch (System.Exception ex)
            {
                iRet = -1;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "PopulateGridDetailsForHeader", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(oTools.GetMessage("Error in retriving Check list Details " , 400036, true) + ex.Message);
            }
            return iRet;
        } 

        private int ShowStoreHeaderDetails(string sChkHdrDesciption, int iChkID)
        {
            iRet = 1;
            try
            {
                txtChk.Text = sChkHdrDesciption;        
            }
            catch (System.Exception ex)
            {
                iRet = -1;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ShowStoreHeaderDetails", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(ex.Message);
            }
            return iRet;
        }

        private int AddNewItemTo_CHKL_ITEMS(string sCheckItemDesciption, ref int iNewID)
        {
            sSQL = new string[1];
            sStatus = new string[1];
            iRet = 1;
            
            try
            {
                sSQL[0] = "INSERT INTO CHKL_ITEMS (ID, DESCR) VALUES(" + iNewID + ",'" + oTools.CompileSQL(sCheckItemDesciption) + "')";
                iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
                if (iRet < 0)
                {
                    sErr = WMsg.MsgManager.GetMessage("M_5668") + System.Environment.NewLine + sErr;
                    throw new System.Exception(oTools.GetMessage(sErr, 400037, true));
                }              
                
            }
            catch (System.Exception ex)
            {
                iRet = -1;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "AddNewItemTo_CHKL_ITEMS", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(ex.Message);
            }
            return iRet;
        }

        private int GetMaxNumber(ref int iNewID)
        {
            try
            {
               
                iRet = -1;
                sSQL = new string[1];
                sSQL[0] = "*,select max(id) from CHKL_ITEMS";
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr);
                if (iRet < 0)
                {
                    throw new System.Exception(oTools.GetMessage("Error in getting the new ID" + System.Environment.NewLine + sErr, 400038, true));
                }
                else
                {
                    if (oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0 || oDs.Tables[0].Rows[0][0].ToString() == "")
                    {
                        iNewID = 1;
                        iRet = 1;
                    }
                    else if (oDs.Tables[0].Rows[0][0] != null)
                    {
                        iNewID = System.Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString()); 
                        iNewID = iNewID + 1;
                    }
                    else
                    {
                        iNewID = 1;
                    }
                    iRet = 1;
                }
            }
            catch (System.Exception ex)
            {
                iRet = -1;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetMaxNumber", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(oTools.GetMessage("Error in getting the new ID" , 400039, true) + ex.Message);
            }
            return iRet;
        }

        private int AddNewItemTo_CHKL_DTL_MSTR(int iChkID, int iNewID)
        {
            sSQL = new string[1];
            sStatus = new string[1];
            iRet = 0;           
            try
            {
                sSQL[0] = "INSERT INTO CHKL_DTL_MSTR (CHK_DET_ID, CHK_ID) VALUES(" + iNewID + "," + iChkID + ")";
                iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
                if (iRet < 0)
                {
                    throw new System.Exception(oTools.GetMessage("Error in adding new Check item..." + System.Environment.NewLine + sErr, 400040, true));
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "AddNewItemTo_CHKL_DTL_MSTR", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(oTools.GetMessage("Error in adding new Check item...", 400041, true) + ex.Message);
            }
            return iRet;
        }

        private void UpdateDatasetandFillGrid(string sCheckItemDesciption, int iNewID)
        {
            try
            {
                System.Data.DataRow row = oDsCheckItems.Tables[0].NewRow();
                row[0] = sCheckItemDesciption;              
                row[1] = iNewID;                             
                oDsCheckItems.Tables[0].Rows.Add(row);
                oDsCheckItems.AcceptChanges();
                xtlCLDetails.ClearNodes();
                xtlCLDetails.KeyFieldName = "";
                Shared.XTreeTools.PopulateTreeList(ref xtlCLDetails, oDsCheckItems.Tables[0], ref sErr);              
                xtlCLDetails.KeyFieldName = "CHK_DET_ID"; 
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateDatasetandFillGrid", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(oTools.GetMessage("Error in Filling Grid",400042,true)+ ex.Message);
            }
        }

        private void RemoveDeletedRowFromDatasetAndFillGrid( int iCheckItemID)
        {
            try
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode row = xtlCLDetails.Selection[0];
                xtlCLDetails.Nodes.Remove(row);               
               
                xtlCLDetails.EndCurrentEdit();              
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "RemoveDeletedRowFromDatasetAndFillGrid", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(oTools.GetMessage("Error in removing item"+ sErr,400043,true) + ex.Message);
            }
        }
        
        private void DeleteCheckItem()
        {
            try
            {
                if (xtlCLDetails.Selection.Count == 0)
                { throw new System.Exception(oTools.GetMessage("Select Check List Item for Deletion...", 400044, true)); }

                if (System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_693"), 400045, true), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                iRet = 0;
                sStatus = new string[2];
                sSQL = new string[2];

                sSQL[0] = "DELETE FROM CHKL_DTL_MSTR WHERE (CHK_DET_ID =" + iCheckItemID + ") AND (CHK_ID = " + iChkID + ")";
                sSQL[1] = "DELETE FROM CHKL_ITEMS WHERE ID = " + iCheckItemID;

                iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
                if (iRet < 0)
                {
                    throw new System.Exception(oTools.GetMessage("Deletion Failed...", 400046, true) + sErr);
                }
                RemoveDeletedRowFromDatasetAndFillGrid(iCheckItemID);
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DeleteCheckItem", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(oTools.GetMessage("Error in deletion",400047,true) + ex.Message);
            }

        }

        private void UpdateCheckItem()
        {
            try
            {
                sStatus = new string[1];
                sSQL = new string[1];

                if (xtlCLDetails.Selection.Count > 0)
                {
                    iCheckItemID = System.Convert.ToInt32(xtlCLDetails.Selection[0]["CHK_DET_ID"].ToString());
                }
                else
                {
                    throw new System.Exception(oTools.GetMessage("Select Checklist item to update...", 400048, true));
                }
                sSQL[0] = "UPDATE CHKL_ITEMS SET DESCR = '" + oTools.CompileSQL(txtCheckItemDescription.Text.ToString()) + "' WHERE ID = " + iCheckItemID;
                iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
                if (iRet < 0)
                {
                    throw new System.Exception(oTools.GetMessage("Updating Failed...", 400049, true) + sErr);
                }
                xtlCLDetails.Selection[0]["DESCR"] = txtCheckItemDescription.Text.ToString();
                xtlCLDetails.EndCurrentEdit();
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateCheckItem", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(oTools.GetMessage("Error in updation",400050,true) + ex.Message);
            }
        }

        private void AddCheckItem()
        {
            try
            {
                frmCheckListItemMaster oFrmCheckListItemMaster = new frmCheckListItemMaster(ref oTools, 1);
                oFrmCheckListItemMaster.ShowDialog();
                if (oFrmCheckListItemMaster.CHKITEM_ID > 0)
                {
                    AddNewItemTo_CHKL_DTL_MSTR(iChkID, oFrmCheckListItemMaster.CHKITEM_ID);
                    UpdateDatasetandFillGrid(oFrmCheckListItemMaster.CHKITEM_DESCR, oFrmCheckListItemMaster.CHKITEM_ID);
                }
               
            }
            catch (System.Exception ex)
            {               
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "AddCheckItem", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(ex.Message);
            }
        }

        private void FormLoad()
        {
            try
            {
                oTools.Localize(this, Shared.Enumerators.FormID.CheckList);
                string sLoginName = oTools.LoginName;
                WSecurity.Tools oWSecTools = new WSecurity.Tools(ref oTools);          
                iRet = oWSecTools.GetAdminAccess(sLoginName,  ref sErr);
                if (iRet < 0)
                {
                    btnAdd.Enabled=false;
                    btnDelete.Enabled=false;
                    btnUpdate.Enabled=false;
                    throw new System.Exception(sErr);
                }

                xtlCLDetails.Width = 568;
                xtlCLDetails.Height = 286;              
                iRet = ShowStoreHeaderDetails(sChkHdrDesciption, iChkID);
                if (iRet < 0)
                {
                    throw new System.Exception(oTools.GetMessage("Error in receiving Header Information", 400051, true));
                }
                
                iRet = PopulateGridDetailsForHeader(iChkID);
                if (iRet < 0)
                {
                    throw new System.Exception(oTools.GetMessage("Error in Fetching Ckeck Details Information", 400052, true));
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "FormLoad", this.Name, "CheckList");
                }
                catch
                {
                }
                throw new System.Exception(oTools.GetMessage(ex.Message + System.Environment.NewLine + sErr,400053,true));
            }
        }

        #endregion
        #region variables
        Shared.Tools oTools;
        System.Data.DataSet oDs;
        System.Data.DataSet oDsCheckItems = new System.Data.DataSet();
        string[] sSQL;
        string[] sStatus;
        string sErr;
        string sChkHdrDesciption;
        string sCheckItemDesciption;
        int iCheckItemID;
        int iChkID;
        int iRet;
        #endregion

        #region Designer code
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckItem));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtChk = new System.Windows.Forms.TextBox();
            this.lblCheckListDescription = new System.Windows.Forms.Label();
            this.gbxDetails = new System.Windows.Forms.GroupBox();
            this.txtCheckItemDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.xtlCLDetails = new DevExpress.XtraTreeList.TreeList();
            this.tlcCheckListDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCHK_DET_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnClear = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gbxDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCLDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtChk);
            this.groupBox1.Controls.Add(this.lblCheckListDescription);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtChk
            // 
            resources.ApplyResources(this.txtChk, "txtChk");
            this.txtChk.Name = "txtChk";
            // 
            // lblCheckListDescription
            // 
            resources.ApplyResources(this.lblCheckListDescription, "lblCheckListDescription");
            this.lblCheckListDescription.Name = "lblCheckListDescription";
            // 
            // gbxDetails
            // 
            this.gbxDetails.Controls.Add(this.txtCheckItemDescription);
            this.gbxDetails.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.gbxDetails, "gbxDetails");
            this.gbxDetails.Name = "gbxDetails";
            this.gbxDetails.TabStop = false;
            // 
            // txtCheckItemDescription
            // 
            resources.ApplyResources(this.txtCheckItemDescription, "txtCheckItemDescription");
            this.txtCheckItemDescription.Name = "txtCheckItemDescription";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // btnDelete
            // 
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // xtlCLDetails
            // 
            this.xtlCLDetails.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCheckListDescription,
            this.tlcCHK_DET_ID});
            resources.ApplyResources(this.xtlCLDetails, "xtlCLDetails");
            this.xtlCLDetails.Name = "xtlCLDetails";
            this.xtlCLDetails.OptionsBehavior.Editable = false;
            this.xtlCLDetails.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlCLDetails.OptionsSelection.MultiSelect = true;
            this.xtlCLDetails.OptionsView.ShowFocusedFrame = false;
            this.xtlCLDetails.OptionsView.ShowRoot = false;
            this.xtlCLDetails.SelectionChanged += new System.EventHandler(this.xtlCLDetails_SelectionChanged);
            // 
            // tlcCheckListDescription
            // 
            resources.ApplyResources(this.tlcCheckListDescription, "tlcCheckListDescription");
            this.tlcCheckListDescription.FieldName = "DESCR";
            this.tlcCheckListDescription.Name = "tlcCheckListDescription";
            this.tlcCheckListDescription.OptionsColumn.AllowEdit = false;
            this.tlcCheckListDescription.OptionsColumn.ReadOnly = true;
            // 
            // tlcCHK_DET_ID
            // 
            resources.ApplyResources(this.tlcCHK_DET_ID, "tlcCHK_DET_ID");
            this.tlcCHK_DET_ID.FieldName = "CHK_DET_ID";
            this.tlcCHK_DET_ID.Name = "tlcCHK_DET_ID";
            // 
            // btnClear
            // 
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.xtlCLDetails);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxDetails);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmCheckItem";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmCheckItem_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbxDetails.ResumeLayout(false);
            this.gbxDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCLDetails)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
