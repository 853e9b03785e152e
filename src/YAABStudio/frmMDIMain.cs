using System;
using System.IO;
using System.Windows.Forms;

namespace YAABStudio
{
    public partial class frmMDIMain : Form
    {
        internal YAABProject CurrentProject = new YAABProject();
        /// <summary>
        /// An empty string means the project has no file yet.
        /// </summary>
        internal string ProjectFile = "";
        /// <summary>
        /// How many recent projects the File menu keeps.
        /// </summary>
        private const int LastProjectsCount = 5;

        public frmMDIMain()
        {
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
            tvProject.Nodes.Clear();
            TreeNode root = tvProject.Nodes.Add(CurrentProject.Name);
            TreeNode sources = root.Nodes.Add("Source files");
            foreach (string file in CurrentProject.SourceFiles)
            {
                sources.Nodes.Add(file);
            }
            TreeNode libraries = root.Nodes.Add("Libraries");
            foreach (string library in CurrentProject.Libraries)
            {
                libraries.Nodes.Add(library);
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
            if (Properties.Settings.Default.LastProjects == null)
            {
                Properties.Settings.Default.LastProjects = new System.Collections.Specialized.StringCollection();
            }
            Properties.Settings.Default.LastProjects.Remove(file);
            Properties.Settings.Default.LastProjects.Insert(0, file);
            while (Properties.Settings.Default.LastProjects.Count > LastProjectsCount)
            {
                Properties.Settings.Default.LastProjects.RemoveAt(LastProjectsCount);
            }
        }

        public void UpdateLastProjects()
        {
            mnuRecent.DropDownItems.Clear();
            if (Properties.Settings.Default.LastProjects != null)
            {
                foreach (string file in Properties.Settings.Default.LastProjects)
                {
                    mnuRecent.DropDownItems.Add(file);
                }
            }
            mnuRecent.Enabled = mnuRecent.DropDownItems.Count > 0;
        }
    }
}
