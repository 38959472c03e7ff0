// Stand-in for the CAD host's color dialog (Autodesk.AutoCAD.Windows.ColorDialog): a small form to
// choose ByBlock, ByLayer (when included) or a color index 1-255. Not the host's dialog.
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>
    /// Form offering ByBlock and ByLayer (when IncludeByBlockByLayer is set) and then indexes 1 to
    /// 255, parsing the pick into Color only on OK; unlike the host's dialog, it offers no true
    /// colors or color books.
    /// </summary>
    public class ColorDialog : Form
    {
        private readonly ComboBox cbxColor = new ComboBox();

        public ColorDialog()
        {
            cbxColor.Name = "cbxColor";
            cbxColor.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxColor.SetBounds(12, 12, 176, 21);
            Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            btnOK.SetBounds(12, 45, 80, 23);
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(108, 45, 80, 23);
            Controls.AddRange(new Control[] { cbxColor, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(200, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Color";
        }

        public bool IncludeByBlockByLayer { get; set; }

        public Color Color { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            cbxColor.Items.Clear();
            if (IncludeByBlockByLayer)
            {
                cbxColor.Items.AddRange(new object[] { "ByBlock", "ByLayer" });
            }
            cbxColor.Items.AddRange(Enumerable.Range(1, 255).Select(i => (object)i.ToString()).ToArray());
            cbxColor.SelectedItem = Color.ToString();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                Color = Color.Parse((string)cbxColor.SelectedItem);
            }
            base.OnFormClosed(e);
        }
    }
}
