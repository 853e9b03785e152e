/*
 * Tests frmMDIMain's project commands on a fresh main window and an empty, randomly named
 * temporary folder, both built per test and removed in Dispose. Tree flattens the project tree
 * into the texts of the root's grandchildren, the files under each group node, in order. The tests
 * cover saving and reopening through the recent-files menu, removing a selected library, writing
 * the Makefile, and listing programmer boards from the FTDI_DEVICES variable.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FTD2XX_NET;
using Xunit;

namespace YAABStudio.Tests
{
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A random name keeps tests from sharing files; Dispose deletes the folder with all it
        /// holds.
        /// </summary>
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        frmMDIMain main = new frmMDIMain();

        public MainWindowTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(folder, true);
        }

        string[] Tree(frmMDIMain window)
        {
            TreeNode root = FormsTests.Find<TreeView>(window, "tvProject").Nodes[0];
            return root.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text).ToArray();
        }

        [Fact]
        public void ProjectIsSavedAndOpenedFromTheRecentList()
        {
            string file = Path.Combine(folder, "robot.ysprj");
            main.AddSourceFile(Path.Combine(folder, "main.c"));
            main.AddSourceFile(Path.Combine(folder, "helper.c"));
            main.AddLibrary("/usr/lib/yaab/motor.c");
            main.SaveProject(file);

            // A second, new window must already list the saved project under Recent, so the recent
            // list outlives the window that saved it.
            using (frmMDIMain again = new frmMDIMain())
            {
                ToolStripMenuItem recent = (ToolStripMenuItem)((ToolStripMenuItem)again.MainMenuStrip.Items["mnuFile"]).DropDownItems["mnuRecent"];
                Assert.Equal(file, recent.DropDownItems[0].Text);
                recent.DropDownItems[0].PerformClick();

                Assert.Equal(Tree(main), Tree(again));
                // Source files keep their full paths, while the library path is expected to show
                // only as "motor", without folder or extension.
                Assert.Equal(new[] { Path.Combine(folder, "main.c"), Path.Combine(folder, "helper.c"), "motor" }, Tree(again));
            }
        }

        [Fact]
        public void RemoveTakesOutTheSelectedLibrary()
        {
            main.AddSourceFile("/src/main.c");
            main.AddLibrary("/lib/motor.c");
            TreeView tree = FormsTests.Find<TreeView>(main, "tvProject");
            // Nodes[1] is the libraries group, so this selects the one library.
            tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0];
            main.RemoveSelected();

            Assert.Empty(main.CurrentProject.Libraries);
            // Only the selected library goes; the source list is untouched.
            Assert.Equal(new[] { "/src/main.c" }, main.CurrentProject.SourceFiles);
        }

        [Fact]
        public void MakefileIsWrittenBesideTheProject()
        {
            main.AddSourceFile("/src/main.c");
            main.SaveProject(Path.Combine(folder, "robot.ysprj"));
            main.SaveMakefile();

            // The Makefile is written in the project's folder and holds a rule building
            // build/main.o from the source path.
            Assert.Contains("build/main.o: /src/main.c", File.ReadAllText(Path.Combine(folder, "Makefile")));
        }

        [Fact]
        public void OnlyYAABBoardsAreListedAndOpenTheProgrammer()
        {
            // Entries are separated by ";" and fields by "|"; the expected menu text and port show
            // each entry as serial, description and port.
            Environment.SetEnvironmentVariable("FTDI_DEVICES", "A1|YAAB rev. 2|/dev/ttyUSB7;B2|FT232R USB UART|/dev/ttyUSB8");
            // The FTDI object is built after the variable is set so it sees these devices.
            Program.ftdi = new FTDI();
            main.Show();
            ToolStripMenuItem programmer = (ToolStripMenuItem)((ToolStripMenuItem)main.MainMenuStrip.Items["mnuTools"]).DropDownItems["mnuProgrammer"];
            // Opening the drop-down fills the programmer list.
            programmer.ShowDropDown();

            // Only the YAAB board is listed, as "description (serial)"; the FT232R entry is left
            // out.
            Assert.Equal(new[] { "YAAB rev. 2 (A1)" }, programmer.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            programmer.DropDownItems[0].PerformClick();
            // Clicking the board opens a programmer child window showing that board's port.
            Assert.Equal("/dev/ttyUSB7", FormsTests.Find<Label>(main.MdiChildren.OfType<frmProgram>().Single(), "lblCOMPort").Text);
            // Clearing the variable keeps later tests from seeing these devices.
            Environment.SetEnvironmentVariable("FTDI_DEVICES", null);
        }
    }
}
