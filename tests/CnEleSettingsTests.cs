using System.Windows.Forms;
using Xunit;

namespace SolveTo.Tests
{
    public class CnEleSettingsTests
    {
        private const string Blocks = "CN_PRISE:2.5,2.5,2.5,2.5 CN_DYN:2.5,2.5 *U1:2.5,2.5 EQUIP:2.5,2.5 *Model_Space: ";

        [Fact]
        public void PickedCnReferencesTakeTheHeight()
        {
            string drawing = Host.CopySample(false);
            string shown = null;

            string output = Host.Run(drawing, "CNELESETTINGS\n1A 1B 1D 1E\nQSAVE\n", form =>
            {
                shown = form.Controls["nbxHeight"].Text;
                Host.Click(form, "btnSelect");
                form.Controls["nbxHeight"].Text = "4";
                Host.Click(form, "btnClose");
            });

            Assert.Equal("2.50", shown);
            Assert.Contains("Select objects: ", output);
            // 1D has no CN_ tag and 1E no attributes: they keep theirs, as does 1C, not picked.
            Assert.Equal(Blocks + "1A:4,4,4 1B:4,4,4 1C:2.5 1D:2.5 1E:", Host.Describe(drawing, "height"));
        }

        [Fact]
        public void EmptySelectionBadHeightAndNoSelectionChangeNothing()
        {
            string drawing = Host.CopySample(false);
            string message = null;

            Host.Run(drawing, "CNELESETTINGS\n1A\n1D 1E\nCNELESETTINGS\nQSAVE\n",
                form =>
                {
                    Host.Click(form, "btnSelect");
                    // Nothing passes both filters: 1A stays selected.
                    Host.Click(form, "btnSelect");
                    // Text that is not a number is refused when the box is left, and the
                    // dialog doesn't close until the box holds a number again.
                    form.Controls["nbxHeight"].Focus();
                    form.Controls["nbxHeight"].Text = "abc";
                    form.Controls["btnSelect"].Focus();
                    form.Controls["nbxHeight"].Focus();
                    form.Controls["nbxHeight"].Text = "6";
                    form.Controls["btnSelect"].Focus();
                    Host.Click(form, "btnClose");
                },
                box =>
                {
                    message = Host.Text(box);
                    box.DialogResult = DialogResult.OK;
                },
                // The selection was applied and cleared: Fermer now changes nothing.
                form =>
                {
                    form.Controls["nbxHeight"].Text = "9";
                    Host.Click(form, "btnClose");
                });

            Assert.Equal("Valeur incorrecte", message);
            Assert.Equal(Blocks + "1A:6,6,6 1B:5,5,5 1C:2.5 1D:2.5 1E:", Host.Describe(drawing, "height"));
        }
    }
}
