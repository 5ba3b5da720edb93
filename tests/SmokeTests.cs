using Xunit;
namespace CheckList.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void HeaderMasterOpens()
        {
            Db.Reset();
            Shared.Tools oTools = Ui.Login();
            using (new Dialogs())
            {
                var oForm = Ui.Show(new _frmCheckListHeaderMaster(ref oTools));
                Assert.Equal(5, Ui.Get<System.Windows.Forms.ComboBox>(oForm, "cmbObject").Items.Count);
                oForm.Close();
            }
        }
    }
}
