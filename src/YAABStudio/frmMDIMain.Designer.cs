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
            this.tvProject = new TreeView();
            this.splitter1 = new Splitter();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.mnuFile});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuRecent});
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
