using System;
using System.Data;
using DevExpress.XtraTreeList;

namespace Shared
{
    public class XTreeTools
    {
        /// <summary>Binds the table to the tree list; 1, or -1 with the error text.</summary>
        public static int PopulateTreeList(ref TreeList roTreeList, DataTable oTable, ref string rsErr)
        {
            try
            {
                roTreeList.DataSource = null;
                roTreeList.DataSource = oTable.DefaultView;
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }
    }
}
