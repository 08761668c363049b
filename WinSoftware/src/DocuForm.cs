/*
 * Edits a DocuOptions object in place. The constructor copies its flags and three head lines into
 * check boxes and text boxes, and only the OK click copies them back through Store, so Cancel
 * leaves the object unchanged. SetStaticText may be called afterwards to swap the English captions
 * for the user's tokens.
 */
using System.Drawing;
using System.Windows.Forms;
using Tordalio;

namespace WinSoftware
{
    /// <summary>
    /// Choice of the document parts and head lines for PDF output and printing; OK writes them to the DocuOptions.
    /// </summary>
    public class DocuForm : Form
    {
        private readonly DocuOptions options;
        /// <summary>
        /// NewCheck puts each box on its own 25 pixel row starting at y = 12, so the argument is
        /// its slot: row 6, the auto-open box, lands at y = 162, above the head line label at 196.
        /// </summary>
        private readonly CheckBox checkTitle = NewCheck(0);
        private readonly CheckBox checkProjOvw = NewCheck(1);
        private readonly CheckBox checkResult = NewCheck(2);
        private readonly CheckBox checkTechData = NewCheck(3);
        private readonly CheckBox checkAccessories = NewCheck(4);
        private readonly CheckBox checkLOT = NewCheck(5);
        private readonly CheckBox checkAutoOpen = NewCheck(6);
        private readonly Label labelHeadlines = new Label { AutoSize = true, Location = new Point(16, 196), Text = "Head lines" };
        private readonly TextBox textHdr1 = new TextBox { Location = new Point(16, 216), Width = 330 };
        private readonly TextBox textHdr2 = new TextBox { Location = new Point(16, 242), Width = 330 };
        private readonly TextBox textHdr3 = new TextBox { Location = new Point(16, 268), Width = 330 };
        private readonly Button buttonOk = new Button { DialogResult = DialogResult.OK, Location = new Point(190, 304), Text = "OK" };
        private readonly Button buttonCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(272, 304), Text = "Cancel" };

        public DocuForm(DocuOptions options)
        {
            this.options = options;
            // The caption comes from options.title, not from a token, and SetStaticText does not
            // change it.
            Text = options.title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(362, 340);

            checkTitle.Text = "Title page";
            checkProjOvw.Text = "Project overview";
            checkResult.Text = "Results";
            checkTechData.Text = "Technical data";
            checkAccessories.Text = "Accessories";
            checkLOT.Text = "LOT sheet";
            checkAutoOpen.Text = "Open file after creation";

            checkTitle.Checked = options.includeTitle;
            checkProjOvw.Checked = options.includeProjOvw;
            checkResult.Checked = options.includeResult;
            checkTechData.Checked = options.includeTechData;
            checkAccessories.Checked = options.includeAccessories;
            checkLOT.Checked = options.includeLOT;
            // A hidden box still holds the loaded value, and the user cannot change it, so Store
            // writes that same value back.
            checkLOT.Visible = options.showLOT;
            checkAutoOpen.Checked = options.autoOpen;
            checkAutoOpen.Visible = options.showAutoOpen;
            textHdr1.Text = options.hdr1;
            textHdr2.Text = options.hdr2;
            textHdr3.Text = options.hdr3;

            Controls.AddRange(new Control[] { checkTitle, checkProjOvw, checkResult, checkTechData, checkAccessories, checkLOT, checkAutoOpen,
                labelHeadlines, textHdr1, textHdr2, textHdr3, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            // Store is hooked to OK only; Cancel has no handler, so no option is written when the
            // dialog is cancelled.
            buttonOk.Click += (s, e) => Store();
        }

        /// <summary>Texts in the user's language.</summary>
        public void SetStaticText(UserData user)
        {
            // Each lookup gets the caption set in the constructor as its second argument, next to
            // the token key. The OK button keeps its text.
            checkTitle.Text = user.GetToken("DOCU_TitlePage", checkTitle.Text);
            checkProjOvw.Text = user.GetToken("DOCU_ProjOverview", checkProjOvw.Text);
            checkResult.Text = user.GetToken("DOCU_Results", checkResult.Text);
            checkTechData.Text = user.GetToken("DOCU_TechData", checkTechData.Text);
            checkAccessories.Text = user.GetToken("DOCU_Accessories", checkAccessories.Text);
            checkLOT.Text = user.GetToken("DOCU_LOT", checkLOT.Text);
            checkAutoOpen.Text = user.GetToken("DOCU_AutoOpen", checkAutoOpen.Text);
            labelHeadlines.Text = user.GetToken("DOCU_Headlines", labelHeadlines.Text);
            buttonCancel.Text = user.GetToken("WIN_Cancel", buttonCancel.Text);
        }

        private void Store()
        {
            // Every field is overwritten. This includes the LOT and auto-open flags, whose boxes
            // may be hidden, and the head lines exactly as typed, empty text included.
            options.includeTitle = checkTitle.Checked;
            options.includeProjOvw = checkProjOvw.Checked;
            options.includeResult = checkResult.Checked;
            options.includeTechData = checkTechData.Checked;
            options.includeAccessories = checkAccessories.Checked;
            options.includeLOT = checkLOT.Checked;
            options.autoOpen = checkAutoOpen.Checked;
            options.hdr1 = textHdr1.Text;
            options.hdr2 = textHdr2.Text;
            options.hdr3 = textHdr3.Text;
        }

        private static CheckBox NewCheck(int row)
        {
            // Static so that the field initializers can call it; for example, row 2 gives y = 12 +
            // 2 × 25 = 62.
            return new CheckBox { AutoSize = true, Location = new Point(16, 12 + row * 25) };
        }
    }
}
