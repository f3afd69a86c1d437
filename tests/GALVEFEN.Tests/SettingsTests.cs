using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;
using GALVEFEN.PCForms_R4500;
using Xunit;

namespace GALVEFEN.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ChosenComPortReachesTheNamesTheMainWindowReads()
        {
            tComPortList PortList = new tComPortList();
            using (frmComPort form = new frmComPort())
            {
                form.serPorts = PortList;
                form.Shown += (s, e) =>
                {
                    ((NumericUpDown)form.Controls["numPort"]).Value = 2;
                    ((Button)form.Controls["btnOk"]).PerformClick();
                };
                form.ShowDialog();
                PortList = form.serPorts;
            }
            Assert.Equal("COM2", PortList.strPortUsed);
            Assert.Equal("2", PortList.strSelectedComPort);
            Assert.Equal("2", PortList.strLastPortUsed);
        }
    }
}
