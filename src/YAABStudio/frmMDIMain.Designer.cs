using System;
using System.Drawing;
using System.Windows.Forms;

namespace YAABStudio
{
    partial class frmMDIMain
    {
        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuRecent;
        private ToolStripMenuItem mnuNew;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuSaveAs;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuProject;
        private ToolStripMenuItem mnuAddSource;
        private ToolStripMenuItem mnuAddLibrary;
        private ToolStripMenuItem mnuRemove;
        private ToolStripMenuItem mnuSaveMakefile;
        private ToolStripMenuItem mnuOptions;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuComposer;
        private ToolStripMenuItem mnuProgrammer;
        private ToolStripMenuItem mnuNoYAAB;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private TreeView tvProject;
        private Splitter splitter1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem();
            this.mnuRecent = new ToolStripMenuItem();
            this.mnuNew = new ToolStripMenuItem();
            this.mnuOpen = new ToolStripMenuItem();
            this.mnuSave = new ToolStripMenuItem();
            this.mnuSaveAs = new ToolStripMenuItem();
            this.mnuExit = new ToolStripMenuItem();
            this.mnuProject = new ToolStripMenuItem();
            this.mnuAddSource = new ToolStripMenuItem();
            this.mnuAddLibrary = new ToolStripMenuItem();
            this.mnuRemove = new ToolStripMenuItem();
            this.mnuSaveMakefile = new ToolStripMenuItem();
            this.mnuOptions = new ToolStripMenuItem();
            this.mnuTools = new ToolStripMenuItem();
            this.mnuComposer = new ToolStripMenuItem();
            this.mnuProgrammer = new ToolStripMenuItem();
            this.mnuNoYAAB = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tvProject = new TreeView();
            this.splitter1 = new Splitter();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.mnuFile,
                this.mnuProject,
                this.mnuTools});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuNew,
                this.mnuOpen,
                this.mnuSave,
                this.mnuSaveAs,
                this.toolStripSeparator1,
                this.mnuRecent,
                this.toolStripSeparator2,
                this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new Size(37, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuRecent
            // 
            this.mnuRecent.Name = "mnuRecent";
            this.mnuRecent.Size = new Size(180, 22);
            this.mnuRecent.Text = "&Recent projects";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new Size(180, 22);
            this.mnuNew.Text = "&New project";
            this.mnuNew.Click += new EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new Size(180, 22);
            this.mnuOpen.Text = "&Open project...";
            this.mnuOpen.Click += new EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new Size(180, 22);
            this.mnuSave.Text = "&Save project";
            this.mnuSave.Click += new EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new Size(180, 22);
            this.mnuSaveAs.Text = "Save project &as...";
            this.mnuSaveAs.Click += new EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new Size(180, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
            // 
            // mnuProject
            // 
            this.mnuProject.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuAddSource,
                this.mnuAddLibrary,
                this.mnuRemove,
                this.toolStripSeparator3,
                this.mnuSaveMakefile,
                this.mnuOptions});
            this.mnuProject.Name = "mnuProject";
            this.mnuProject.Size = new Size(180, 22);
            this.mnuProject.Text = "&Project";
            // 
            // mnuAddSource
            // 
            this.mnuAddSource.Name = "mnuAddSource";
            this.mnuAddSource.Size = new Size(180, 22);
            this.mnuAddSource.Text = "Add &source file...";
            this.mnuAddSource.Click += new EventHandler(this.mnuAddSource_Click);
            // 
            // mnuAddLibrary
            // 
            this.mnuAddLibrary.Name = "mnuAddLibrary";
            this.mnuAddLibrary.Size = new Size(180, 22);
            this.mnuAddLibrary.Text = "Add &library...";
            this.mnuAddLibrary.Click += new EventHandler(this.mnuAddLibrary_Click);
            // 
            // mnuRemove
            // 
            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Size = new Size(180, 22);
            this.mnuRemove.Text = "&Remove";
            this.mnuRemove.Click += new EventHandler(this.mnuRemove_Click);
            // 
            // mnuSaveMakefile
            // 
            this.mnuSaveMakefile.Name = "mnuSaveMakefile";
            this.mnuSaveMakefile.Size = new Size(180, 22);
            this.mnuSaveMakefile.Text = "Save &makefile";
            this.mnuSaveMakefile.Click += new EventHandler(this.mnuSaveMakefile_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new Size(180, 22);
            this.mnuOptions.Text = "&Options...";
            this.mnuOptions.Click += new EventHandler(this.mnuOptions_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuComposer,
                this.mnuProgrammer});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new Size(180, 22);
            this.mnuTools.Text = "&Tools";
            // 
            // mnuComposer
            // 
            this.mnuComposer.Name = "mnuComposer";
            this.mnuComposer.Size = new Size(180, 22);
            this.mnuComposer.Text = "&Composer";
            this.mnuComposer.Click += new EventHandler(this.mnuComposer_Click);
            // 
            // mnuProgrammer
            // 
            this.mnuProgrammer.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuNoYAAB});
            this.mnuProgrammer.Name = "mnuProgrammer";
            this.mnuProgrammer.Size = new Size(180, 22);
            this.mnuProgrammer.Text = "&Programmer";
            this.mnuProgrammer.DropDownOpening += new EventHandler(this.mnuProgrammer_DropDownOpening);
            // 
            // mnuNoYAAB
            // 
            this.mnuNoYAAB.Name = "mnuNoYAAB";
            this.mnuNoYAAB.Size = new Size(180, 22);
            this.mnuNoYAAB.Text = "No YAAB found";
            this.mnuNoYAAB.Enabled = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(177, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(177, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(177, 6);
            // 
            // tvProject
            // 
            this.tvProject.Dock = DockStyle.Left;
            this.tvProject.HideSelection = false;
            this.tvProject.Location = new Point(0, 24);
            this.tvProject.Name = "tvProject";
            this.tvProject.Size = new Size(200, 537);
            this.tvProject.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.Location = new Point(200, 24);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 537);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // frmMDIMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 561);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvProject);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMDIMain";
            this.Text = "YAAB Studio";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
