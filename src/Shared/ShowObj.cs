/*
 * A modal comments dialog behind IShowObj, which Tools creates as its oIShowObj. The caller's text
 * prefills the box, and the ref strings are replaced only when OK is pressed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Shared
{
    public interface IShowObj
    {
        int AddComments(ref string rsNewText, ref string rsFullText, bool bEditable, bool bMultiLine);
    }

    /// <summary>The comments dialog: prefilled with rsNewText; OK returns 1 with the typed text, Cancel 0.</summary>
    public class ShowObj : IShowObj
    {
        public int AddComments(ref string rsNewText, ref string rsFullText, bool bEditable, bool bMultiLine)
        {
            using (Form oForm = new Form())
            {
                // A read-only box can still be confirmed with OK, which then returns the prefilled
                // text trimmed.
                TextBox txtComments = new TextBox { Multiline = bMultiLine, ScrollBars = ScrollBars.Vertical, Text = rsNewText, ReadOnly = !bEditable, Location = new Point(8, 8), Size = new Size(368, 150), Name = "txtComments" };
                Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(220, 166), Name = "btnOK" };
                Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(301, 166), Name = "btnCancel" };
                oForm.Text = "Comments";
                oForm.Name = "frmComments";
                oForm.ClientSize = new Size(384, 198);
                oForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                oForm.StartPosition = FormStartPosition.CenterScreen;
                oForm.MinimizeBox = oForm.MaximizeBox = false;
                oForm.Controls.AddRange(new Control[] { txtComments, btnOK, btnCancel });
                // Enter presses OK even in a multi-line box, because AcceptsReturn stays false;
                // Esc presses Cancel.
                oForm.AcceptButton = btnOK;
                oForm.CancelButton = btnCancel;
                // Cancel, or closing the window, returns 0 and leaves both ref strings unchanged.
                if (oForm.ShowDialog() != DialogResult.OK) return 0;
                rsNewText = txtComments.Text.Trim();
                // rsFullText is overwritten with the new text alone, so its previous content is
                // dropped.
                rsFullText = rsNewText;
                return 1;
            }
        }
    }
}
