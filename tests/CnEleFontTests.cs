/*
 * Drives the CNELEFONT command through Host.Run on a fresh copy of the sample drawing, and each
 * dialog that shows goes to the next step in turn. The eight font lists are found by name, and
 * their selections are read as one comma-joined string. After QSAVE, the saved drawing is read
 * back as style:font-file pairs. Whether the text-style template is copied beside the drawing
 * decides whether missing styles are imported or a not-found message shows first.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace SolveTo.Tests
{
    public class CnEleFontTests
    {
        /// <summary>
        /// Order of the lists read by Selected; the expected strings in the tests follow it
        /// position by position.
        /// </summary>
        private static readonly string[] Styles = { "cbxCn_BLOCS_ELE", "cbxCn_BLOCS_CVS", "cbxCn_BLOCS_ARCHI", "cbxCn_Annotation", "cbxCn_Cotation", "cbxCn_Tableau", "cbxCn_Légende", "cbxCn_Etiquettes" };

        private static ComboBox List(Form form, string name)
        {
            return ((ComboBox)form.Controls[name]);
        }

        private static string Selected(Form form)
        {
            // A list with no selection gives an empty field, as in
            // "ISOCPEUR,,,Arial,,Romans.shx,,".
            return (string.Join(",", Styles.Select(name => List(form, name).SelectedItem)));
        }

        /// <summary>
        /// Each style of the saved drawing with the file name of its font.
        /// </summary>
        private static string Fonts(string drawing)
        {
            // Backslashes become slashes first, so GetFileName drops the directory of
            // Windows-style paths even on systems where it splits only on '/'.
            return (string.Join(" ", XElement.Load(drawing).Elements("style")
                .Select(s => (string)s.Attribute("name") + ":" + Path.GetFileName(((string)s.Attribute("file")).Replace('\\', '/')))));
        }

        [Fact]
        public void MissingStylesAreImportedAndOkWritesTheChosenFonts()
        {
            string drawing = Host.CopySample(true);
            string items = null;
            string selected = null;

            // QSAVE after the command writes the drawing, so Fonts can read what OK stored.
            string output = Host.Run(drawing, "CNELEFONT\nQSAVE\n", form =>
            {
                // Read before the selection changes, so the asserts see what the dialog opened
                // with.
                items = string.Join(",", List(form, "cbxCn_Cotation").Items.Cast<string>());
                selected = Selected(form);
                List(form, "cbxCn_Cotation").SelectedItem = "Txt.shx";
                Host.Click(form, "btnOK");
            });

            Assert.Equal("Arial,Arial Narrow,Isocp.shx,ISOCPEUR,Romans.shx,Txt.shx", items);
            Assert.Equal("ISOCPEUR,Arial Narrow,Arial Narrow,Arial,Arial Narrow,Romans.shx,Arial Narrow,Arial Narrow", selected);
            Assert.Contains("Regenerating model.", output);
            // The five styles absent from the sample follow the three it had, and Cotation carries
            // the Txt.shx just picked.
            Assert.Equal("Standard:txt.shx Cn_BLOCS_ELE:ISOCPEUR.ttf Cn_Annotation:Arial.ttf Cn_Tableau:romans.shx " +
                "Cn_BLOCS_CVS:Arial Narrow.ttf Cn_BLOCS_ARCHI:Arial Narrow.ttf Cn_Cotation:txt.shx Cn_Légende:Arial Narrow.ttf Cn_Etiquettes:Arial Narrow.ttf",
                Fonts(drawing));
        }

        [Fact]
        public void OkKeepsTheFontOfAStyleLeftWithNoFont()
        {
            // Without Arial Narrow on the machine, the styles on it fall back to no font at all.
            string font = Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "SystemFonts", "Arial Narrow.ttf");
            string drawing = Host.CopySample(true);
            string selected = null;

            // Renaming the font hides it from the host for this run; the finally below puts it
            // back even when Run throws, since the other tests need it.
            File.Move(font, font + ".off");
            try
            {
                Host.Run(drawing, "CNELEFONT\nQSAVE\n", form =>
                {
                    selected = Selected(form);
                    List(form, "cbxCn_Cotation").SelectedItem = "Txt.shx";
                    Host.Click(form, "btnOK");
                });
            }
            finally
            {
                File.Move(font + ".off", font);
            }

            // Each style on Arial Narrow opens with no selection rather than a substitute.
            Assert.Equal("ISOCPEUR,,,Arial,,Romans.shx,,", selected);
            // On OK those styles keep the file arialn.ttf, while Cotation still takes the chosen
            // Txt.shx.
            Assert.Equal("Standard:txt.shx Cn_BLOCS_ELE:ISOCPEUR.ttf Cn_Annotation:Arial.ttf Cn_Tableau:romans.shx " +
                "Cn_BLOCS_CVS:arialn.ttf Cn_BLOCS_ARCHI:arialn.ttf Cn_Cotation:txt.shx Cn_Légende:arialn.ttf Cn_Etiquettes:arialn.ttf",
                Fonts(drawing));
        }

        [Fact]
        public void MissingTemplateIsReportedAndAnnulerChangesNothing()
        {
            string drawing = Host.CopySample(false);
            string message = null;
            string selected = null;

            // Without the template the first dialog is a message box, so there are two steps: one
            // closes the box with OK and the next handles the font dialog.
            string output = Host.Run(drawing, "CNELEFONT\nQSAVE\n",
                box =>
                {
                    message = Host.Text(box);
                    box.DialogResult = DialogResult.OK;
                },
                form =>
                {
                    selected = Selected(form);
                    List(form, "cbxCn_Tableau").SelectedItem = "Arial";
                    Host.Click(form, "btnCancel");
                });

            Assert.Equal("Le fichier 'Styles_Texte_LanlaVan.dwg' est introuvable.", message);
            Assert.Equal("ISOCPEUR,Arial Narrow,Arial Narrow,Arial,Arial Narrow,Romans.shx,Arial Narrow,Arial Narrow", selected);
            Assert.DoesNotContain("Regenerating model.", output);
            // After Cancel the three original styles keep their lowercase file names, even though
            // QSAVE still saves.
            Assert.Equal("Standard:txt.shx Cn_BLOCS_ELE:isocpeur.ttf Cn_Annotation:arial.ttf Cn_Tableau:romans.shx", Fonts(drawing));
        }

        [Fact]
        public void ChosenShapeFontIsSelectedWhenReopened()
        {
            string drawing = Host.CopySample(true);
            string reopened = null;

            // Two CNELEFONT runs in one session with no QSAVE; the second dialog checks that the
            // choice confirmed by the first OK is selected again.
            Host.Run(drawing, "CNELEFONT\nCNELEFONT\n",
                form =>
                {
                    List(form, "cbxCn_BLOCS_ELE").SelectedItem = "Romans.shx";
                    Host.Click(form, "btnOK");
                },
                form =>
                {
                    reopened = (string)List(form, "cbxCn_BLOCS_ELE").SelectedItem;
                    Host.Click(form, "btnCancel");
                });

            Assert.Equal("Romans.shx", reopened);
        }
    }
}
