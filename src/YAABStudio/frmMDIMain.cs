/*
 * Holds one project in memory together with the path it was loaded from or saved to, and refreshes
 * the project tree, the title bar or both after each change to them. Menu handlers show file
 * dialogs and pass the chosen paths to the load, save, add, remove and makefile methods, which
 * catch failures and report them in a message box instead of throwing. Loading and saving also
 * move the path to the top of the recent-projects list in the application settings and rebuild the
 * Recent menu from it. The Programmer menu is rebuilt from the FTDI device list each time it
 * opens, and choosing a board opens a programming window inside this MDI parent.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FTD2XX_NET;
using Utility;

namespace YAABStudio
{
    public partial class frmMDIMain : Form
    {
        /// <summary>
        /// Replaced by New and Load, and edited in place by the options dialog and the add and
        /// remove methods.
        /// </summary>
        internal YAABProject CurrentProject = new YAABProject();
        /// <summary>
        /// An empty string means the project has no file yet.
        /// </summary>
        internal string ProjectFile = "";
        /// <summary>
        /// How many recent projects the File menu keeps.
        /// </summary>
        private const int LastProjectsCount = 5;
        /// <summary>
        /// Both group nodes are recreated by every FillTree. RemoveSelected tells a source from a
        /// library by comparing the selected node's parent with these references.
        /// </summary>
        private TreeNode sourcesNode;
        private TreeNode librariesNode;

        public frmMDIMain()
        {
            // InitializeComponent must run first because the tree and the Recent menu are created
            // there. A new window shows an empty project titled with "[Untitled]".
            InitializeComponent();
            FillTree();
            UpdateTitlebar();
            UpdateLastProjects();
        }

        /// <summary>
        /// Shows the project's name with its source files and libraries below it.
        /// </summary>
        public void FillTree()
        {
            // The tree is rebuilt from scratch, so a child's Index always equals its position in
            // the matching project list, which RemoveSelected relies on.
            tvProject.Nodes.Clear();
            TreeNode root = tvProject.Nodes.Add(CurrentProject.Name);
            sourcesNode = root.Nodes.Add("Source files");
            foreach (string file in CurrentProject.SourceFiles)
            {
                sourcesNode.Nodes.Add(file);
            }
            librariesNode = root.Nodes.Add("Libraries");
            foreach (string library in CurrentProject.Libraries)
            {
                librariesNode.Nodes.Add(library);
            }
            tvProject.ExpandAll();
        }

        public void UpdateTitlebar()
        {
            // The title reads like "YAAB Studio - My Robot [robot.ysprj]".
            Text = "YAAB Studio - " + CurrentProject.Name;
            if (ProjectFile != "")
            {
                Text += " [" + Path.GetFileName(ProjectFile) + "]";
            }
            else
            {
                Text += " [Untitled]";
            }
        }

        /// <summary>
        /// Puts file at the top of the recent projects, once, and keeps the newest few.
        /// </summary>
        public void AddToLastProjects(string file)
        {
            // The setting is null until a first project has been recorded.
            if (Properties.Settings.Default.LastProjects == null)
            {
                Properties.Settings.Default.LastProjects = new System.Collections.Specialized.StringCollection();
            }
            // Removing before inserting moves a reopened path to the top instead of listing it
            // twice. With [a,b,c,d,e], adding c gives [c,a,b,d,e]; adding f gives six entries, and
            // RemoveAt(5) drops e.
            Properties.Settings.Default.LastProjects.Remove(file);
            Properties.Settings.Default.LastProjects.Insert(0, file);
            while (Properties.Settings.Default.LastProjects.Count > LastProjectsCount)
            {
                Properties.Settings.Default.LastProjects.RemoveAt(LastProjectsCount);
            }
        }

        public void UpdateLastProjects()
        {
            // Each item's text is the full path, which mnuRecentProject_Click reads back to load
            // it.
            mnuRecent.DropDownItems.Clear();
            if (Properties.Settings.Default.LastProjects != null)
            {
                foreach (string file in Properties.Settings.Default.LastProjects)
                {
                    mnuRecent.DropDownItems.Add(file, null, mnuRecentProject_Click);
                }
            }
            mnuRecent.Enabled = mnuRecent.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Does what Program.Main does for a .ysprj argument. A load error is shown and the current
        /// project stays.
        /// </summary>
        internal void LoadProject(string file)
        {
            // CurrentProject and ProjectFile are assigned only after the constructor returns, so a
            // file that fails to load leaves the open project and its path unchanged. The recent
            // list is updated only on success.
            try
            {
                CurrentProject = new YAABProject(file);
                ProjectFile = file;
                FillTree();
                UpdateTitlebar();
                AddToLastProjects(ProjectFile);
                UpdateLastProjects();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error loading project: " + ex.Message, "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        internal void SaveProject(string file)
        {
            try
            {
                // ProjectFile changes only after the write returns, so a failed Save As keeps the
                // old path and title. The tree is not rebuilt because the contents are unchanged.
                CurrentProject.SaveXML(file);
                ProjectFile = file;
                UpdateTitlebar();
                AddToLastProjects(ProjectFile);
                UpdateLastProjects();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Saving project failed: " + ex.Message, "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Stores file relative to the project file's folder, or absolute where the two have no
        /// common base or the project has no file yet.
        /// </summary>
        internal void AddSourceFile(string file)
        {
            string path = file;
            if (ProjectFile != "")
            {
                try
                {
                    // An ArgumentException leaves the absolute path. A file added before the first
                    // save stays absolute, because SaveProject does not rewrite source paths.
                    path = PathUtil.RelativePath(file, Path.GetDirectoryName(ProjectFile));
                }
                catch (ArgumentException)
                {
                }
            }
            // Duplicates are not checked, so adding the same file twice lists it twice.
            CurrentProject.SourceFiles.Add(path);
            FillTree();
        }

        /// <summary>
        /// Libraries are stored by their bare name and found in LibPath when the makefile is built.
        /// </summary>
        internal void AddLibrary(string file)
        {
            // For example "C:\lib\motor.c" is stored as "motor".
            CurrentProject.Libraries.Add(Path.GetFileNameWithoutExtension(file));
            FillTree();
        }

        /// <summary>
        /// Removes the source file or library selected in the tree.
        /// </summary>
        internal void RemoveSelected()
        {
            TreeNode node = tvProject.SelectedNode;
            if (node == null)
            {
                return;
            }
            // The root and the two group nodes have other parents, so selecting them removes
            // nothing, although the tree is still rebuilt.
            if (node.Parent == sourcesNode)
            {
                CurrentProject.SourceFiles.RemoveAt(node.Index);
            }
            else if (node.Parent == librariesNode)
            {
                CurrentProject.Libraries.RemoveAt(node.Index);
            }
            FillTree();
        }

        /// <summary>
        /// Writes Makefile beside the saved project file, since the source paths are relative to it.
        /// </summary>
        internal void SaveMakefile()
        {
            // The makefile needs a folder, and an untitled project has none.
            if (ProjectFile == "")
            {
                MessageBox.Show(this, "Save the project before writing its makefile.", "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // For a project at C:\robots\robot.ysprj this writes C:\robots\Makefile.
                CurrentProject.SaveMakefile(Path.Combine(Path.GetDirectoryName(ProjectFile), "Makefile"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Saving makefile failed: " + ex.Message, "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            // The previous project is discarded without a prompt, and the recent list is left as
            // it is.
            CurrentProject = new YAABProject();
            ProjectFile = "";
            FillTree();
            UpdateTitlebar();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "YAAB Studio Project (*.ysprj)|*.ysprj";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                LoadProject(ofd.FileName);
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            if (ProjectFile == "")
            {
                // An untitled project has no path to save to, so it goes through the Save As
                // dialog.
                mnuSaveAs_Click(sender, e);
            }
            else
            {
                SaveProject(ProjectFile);
            }
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Save Project As...";
            sfd.Filter = "YAAB Studio Project (*.ysprj)|*.ysprj";
            // Presets the dialog with the current path, which is empty for an untitled project.
            sfd.FileName = ProjectFile;
            sfd.OverwritePrompt = true;
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                SaveProject(sfd.FileName);
            }
        }

        private void mnuRecentProject_Click(object sender, EventArgs e)
        {
            // A path that no longer loads shows the load error and stays in the list.
            LoadProject(((ToolStripItem)sender).Text);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuAddSource_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "C source files (*.c)|*.c";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                AddSourceFile(ofd.FileName);
            }
        }

        private void mnuAddLibrary_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "YAAB libraries (*.c)|*.c";
            // The dialog opens in the library folder, but only the file's bare name is kept.
            ofd.InitialDirectory = CurrentProject.LibPath;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                AddLibrary(ofd.FileName);
            }
        }

        private void mnuRemove_Click(object sender, EventArgs e)
        {
            RemoveSelected();
        }

        private void mnuSaveMakefile_Click(object sender, EventArgs e)
        {
            SaveMakefile();
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            // On OK the dialog has already written the changes into CurrentProject, and the
            // refresh shows a new name. Dispose is called explicitly because a form shown with
            // ShowDialog is not disposed when it closes.
            frmProjectOptions f = new frmProjectOptions(CurrentProject);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                FillTree();
                UpdateTitlebar();
            }
            f.Dispose();
        }

        private void mnuComposer_Click(object sender, EventArgs e)
        {
            frmComposer c = new frmComposer();
            // Each click opens another child window inside the main window.
            c.MdiParent = this;
            c.Show();
        }

        /// <summary>
        /// Lists the boards the FTDI driver finds whose description starts with "YAAB".
        /// </summary>
        private void mnuProgrammer_DropDownOpening(object sender, EventArgs e)
        {
            uint count = 0;
            // The array is sized from the device count so that GetDeviceList has one slot per
            // device.
            Program.ftdi.GetNumberOfDevices(ref count);
            FTDI.FT_DEVICE_INFO_NODE[] devices = new FTDI.FT_DEVICE_INFO_NODE[count];
            Program.ftdi.GetDeviceList(devices);

            // Rebuilt on every opening, so boards plugged in or removed since the last opening
            // appear or disappear.
            mnuProgrammer.DropDownItems.Clear();
            foreach (FTDI.FT_DEVICE_INFO_NODE device in devices)
            {
                if (device.Description.StartsWith("YAAB"))
                {
                    ToolStripItem item = mnuProgrammer.DropDownItems.Add(device.Description + " (" + device.SerialNumber + ")", null, mnuBoard_Click);
                    // The Tag keeps the device so the click handler can read its serial number and
                    // description.
                    item.Tag = device;
                }
            }
            if (mnuProgrammer.DropDownItems.Count == 0)
            {
                // The placeholder has no click handler and is disabled so it cannot be chosen.
                mnuProgrammer.DropDownItems.Add("No YAAB found").Enabled = false;
            }
        }

        private void mnuBoard_Click(object sender, EventArgs e)
        {
            FTDI.FT_DEVICE_INFO_NODE device = (FTDI.FT_DEVICE_INFO_NODE)((ToolStripItem)sender).Tag;
            YAAB yaab = new YAAB(device.SerialNumber, device.Description);
            // The window is given the lastFlash and lastEEPROM values stored in the settings.
            frmProgram f = new frmProgram(yaab, Properties.Settings.Default.lastFlash, Properties.Settings.Default.lastEEPROM);
            f.MdiParent = this;
            f.Show();
        }
    }
}
