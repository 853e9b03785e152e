/*
 * Shared helpers for the form tests and two form tests of their own. Find looks a named control up
 * anywhere inside a form. WhileShown answers a dialog that another call opens and blocks on. The
 * tests check the main window's project tree and title, and that the composer entry dialog writes
 * its fields into the entry on OK.
 */
using System;
using System.Windows.Forms;
using Xunit;

// Forms are made on the test threads, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace YAABStudio.Tests
{
    public class FormsTests
    {
        internal static T Find<T>(Form form, string name) where T : Control
        {
            // The search includes nested containers; with no match, indexing the empty result
            // throws, and a control of another type fails the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs show, and hands answer the first window whose type name holds typeName once it is
        /// up. Returns whether such a window came up.
        /// </summary>
        internal static bool WhileShown(string typeName, Action<Form> answer, Action show)
        {
            // The Windows Forms timer ticks only while a message loop runs, so a modal dialog
            // opened by show pumps its ticks and answer runs while show is still blocked; if show
            // returns without any dialog, no tick comes and false is returned.
            bool shown = false;
            using (Timer timer = new Timer())
            {
                // The form list is checked every 200 ms until a match is found.
                timer.Interval = 200;
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        // The type name only has to contain typeName, and hidden forms are skipped
                        // so only a window on screen is answered.
                        if (open.GetType().Name.Contains(typeName) && open.Visible)
                        {
                            // The timer stops before answer runs, so a later tick cannot answer
                            // the same window twice.
                            timer.Stop();
                            shown = true;
                            answer(open);
                            // Leaving at once answers only the first match and stops enumerating
                            // OpenForms, which answer may change by closing the window.
                            return;
                        }
                    }
                };
                timer.Start();
                show();
            }
            return shown;
        }

        [Fact]
        public void MainWindowShowsTheProjectTree()
        {
            using (frmMDIMain main = new frmMDIMain())
            {
                main.CurrentProject = new YAABProject();
                main.CurrentProject.Name = "Robot";
                main.CurrentProject.SourceFiles.Add("main.c");
                main.CurrentProject.Libraries.Add("motor");
                main.ProjectFile = "/tmp/robot.ysprj";
                // The tree is filled before the title is updated.
                main.FillTree();
                main.UpdateTitlebar();

                TreeNode root = Find<TreeView>(main, "tvProject").Nodes[0];
                Assert.Equal("Robot", root.Text);
                // The root's first child groups the source files and its second the libraries,
                // each file one level below its group.
                Assert.Equal("main.c", root.Nodes[0].Nodes[0].Text);
                Assert.Equal("motor", root.Nodes[1].Nodes[0].Text);
                // The title shows the project name and only the file name of ProjectFile, without
                // its folder.
                Assert.Equal("YAAB Studio - Robot [robot.ysprj]", main.Text);
            }
        }

        [Fact]
        public void EntryDialogWritesTheEntryOnOK()
        {
            MusicTrackEntry entry = new MusicTrackEntry();
            using (frmComposerEntry f = new frmComposerEntry(entry))
            {
                f.Show();
                Find<ComboBox>(f, "cmbType").SelectedItem = MusicTrackEntryType.Repeat;
                Find<TextBox>(f, "txtAmount").Text = "4";
                Find<NumericUpDown>(f, "nudTarget").Value = 2;
                Find<Button>(f, "btnOK").PerformClick();

                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(MusicTrackEntryType.Repeat, entry.type);
                // The amount "4" typed in the text box is parsed into count on OK.
                Assert.Equal(4, entry.count);
                Assert.Equal(2, entry.targetId);
            }
        }
    }
}
