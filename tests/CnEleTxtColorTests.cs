/*
 * Runs CNELETXTCOLOR on the sample drawing, picks a color in its dialog, closes it with OK or
 * Cancel and then compares the colors that QSAVE wrote.
 */
using System.Windows.Forms;
using Xunit;

namespace SolveTo.Tests
{
    public class CnEleTxtColorTests
    {
        /// <summary>
        /// Returns the first two items and the initial selection, e.g. "ByBlock,ByLayer,2" for a
        /// dialog opened with ByBlock and ByLayer listed and color 2 selected.
        /// </summary>
        private static string Choose(string drawing, string color, string button)
        {
            string start = null;
            Host.Run(drawing, "CNELETXTCOLOR\nQSAVE\n", form =>
            {
                ComboBox list = (ComboBox)form.Controls["cbxColor"];
                start = list.Items[0] + "," + list.Items[1] + "," + list.SelectedItem;
                list.SelectedItem = color;
                Host.Click(form, button);
            });
            return (start);
        }

        [Fact]
        public void OkColorsTheTextsAndAttributesOfCnBlocks()
        {
            string drawing = Host.CopySample(false);

            Assert.Equal("ByBlock,ByLayer,2", Choose(drawing, "5", "btnOK"));
            // The anonymous copy *U1 is not named CN, but the references to it are covered.
            Assert.Equal("CN_PRISE:5,5,5,5 CN_DYN:5,5 *U1:byblock,2 EQUIP:bylayer,bylayer *Model_Space: " +
                "1A:5,5,5 1B:5,5,5 1C:5 1D:bylayer 1E:", Host.Describe(drawing, "color"));
        }

        [Fact]
        public void CancelChangesNothing()
        {
            string drawing = Host.CopySample(false);
            // Read before the run, so the colors after Cancel are compared with the untouched
            // copy.
            string before = Host.Describe(drawing, "color");

            Choose(drawing, "5", "btnCancel");

            Assert.Equal(before, Host.Describe(drawing, "color"));
        }
    }
}
