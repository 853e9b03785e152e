/*
 * Drives the project options dialog against a YAABProject. Valid options accepted with OK must be
 * written to the project and then show up in the Makefile it saves. A clock that is not a whole
 * number must bring up a message box and leave both the dialog and the project unchanged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace YAABStudio.Tests
{
    public class ProjectOptionsTests
    {
        [Fact]
        public void OptionsReachTheMakefile()
        {
            YAABProject project = new YAABProject();
            string file = Path.GetTempFileName();
            using (frmProjectOptions f = new frmProjectOptions(project))
            {
                f.Show();
                FormsTests.Find<ComboBox>(f, "cmbRevision").SelectedItem = _YAABRevision.YAABRev2;
                FormsTests.Find<TextBox>(f, "txtClock").Text = "8000000";
                FormsTests.Find<ComboBox>(f, "cmbOptimizer").SelectedItem = _WinAVROptimizer.Os;
                FormsTests.Find<ComboBox>(f, "cmbPrintf").SelectedItem = _PrintfLevel.Float;
                FormsTests.Find<CheckBox>(f, "chkAdvanced").Checked = true;
                // Ticking the advanced box must make the advanced group visible.
                Assert.True(FormsTests.Find<GroupBox>(f, "grpAdvanced").Visible);
                FormsTests.Find<Button>(f, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            // The Makefile is written after the dialog is disposed, so it reflects only what OK
            // stored in the project.
            project.SaveMakefile(file);
            string makefile = File.ReadAllText(file);
            File.Delete(file);

            // Revision 2 selects the atmega328p, the clock goes in as an F_CPU define with the UL
            // suffix beside the optimizer flag, and float printf adds its library.
            Assert.Contains("MCU = atmega328p", makefile);
            Assert.Contains("-DF_CPU=8000000UL -Os", makefile);
            Assert.Contains("LIBS += -lprintf_flt", makefile);
        }

        [Fact]
        public void ClockThatIsNotAWholeNumberIsRefused()
        {
            YAABProject project = new YAABProject();
            using (frmProjectOptions f = new frmProjectOptions(project))
            {
                f.Show();
                FormsTests.Find<TextBox>(f, "txtClock").Text = "8MHz";
                // OK must raise a message box, which is closed to let the click return.
                Assert.True(FormsTests.WhileShown("MessageBox", box => box.Close(), () => FormsTests.Find<Button>(f, "btnOK").PerformClick()));
                // DialogResult stays None, so the dialog would stay open.
                Assert.Equal(DialogResult.None, f.DialogResult);
                Assert.Equal(0u, project.CustomClockFrequency);
                // The project keeps its defaults, clock 0 and revision 1, so nothing is written
                // when OK is refused.
                Assert.Equal(_YAABRevision.YAABRev1, project.Revision);
            }
        }
    }
}
