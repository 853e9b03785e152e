using System;
using System.Drawing;
using System.Windows.Forms;

namespace YAABStudio
{
    partial class frmComposer
    {
        private System.ComponentModel.IContainer components = null;

        private ListView lvTrack;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbEntryAdd;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbEntryRemove;
        private ToolStripButton tsbEntryUp;
        private ToolStripButton tsbEntryDown;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbExport;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbNew;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem entryToolStripMenuItem;
        private ToolStripMenuItem newEntryToolStripMenuItem;
        private ToolStripMenuItem editEntryToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem entryupToolStripMenuItem;
        private ToolStripMenuItem entrydownToolStripMenuItem;
        private ToolStripMenuItem removeEntryToolStripMenuItem;
        private ToolStripMenuItem actionToolStripMenuItem;
        private ToolStripMenuItem exportCFileToolStripMenuItem;
        private SplitContainer splitContainer1;
        private Label label1;
        private TextBox txtTrackName;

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
            this.lvTrack = new ListView();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.toolStrip1 = new ToolStrip();
            this.tsbNew = new ToolStripButton();
            this.tsbOpen = new ToolStripButton();
            this.tsbSave = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbEntryAdd = new ToolStripButton();
            this.tsbEntryRemove = new ToolStripButton();
            this.tsbEntryUp = new ToolStripButton();
            this.tsbEntryDown = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsbExport = new ToolStripButton();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.entryToolStripMenuItem = new ToolStripMenuItem();
            this.newEntryToolStripMenuItem = new ToolStripMenuItem();
            this.editEntryToolStripMenuItem = new ToolStripMenuItem();
            this.removeEntryToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.entryupToolStripMenuItem = new ToolStripMenuItem();
            this.entrydownToolStripMenuItem = new ToolStripMenuItem();
            this.actionToolStripMenuItem = new ToolStripMenuItem();
            this.exportCFileToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.txtTrackName = new TextBox();
            this.label1 = new Label();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvTrack
            // 
            this.lvTrack.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader5,
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader6,
                this.columnHeader7,
                this.columnHeader8});
            this.lvTrack.Dock = DockStyle.Fill;
            this.lvTrack.FullRowSelect = true;
            this.lvTrack.GridLines = true;
            this.lvTrack.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvTrack.Location = new Point(0, 0);
            this.lvTrack.MultiSelect = false;
            this.lvTrack.Name = "lvTrack";
            this.lvTrack.Size = new Size(551, 276);
            this.lvTrack.TabIndex = 0;
            this.lvTrack.UseCompatibleStateImageBehavior = false;
            this.lvTrack.View = View.Details;
            this.lvTrack.DoubleClick += new EventHandler(this.lvTrack_DoubleClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "#";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Command";
            this.columnHeader1.Width = 86;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Length/count";
            this.columnHeader2.Width = 90;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Effect";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Note/entry";
            this.columnHeader4.Width = 88;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            this.columnHeader6.Width = 15;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "";
            this.columnHeader7.Width = 15;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "";
            this.columnHeader8.Width = 15;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsbNew,
                this.tsbOpen,
                this.tsbSave,
                this.toolStripSeparator1,
                this.tsbEntryAdd,
                this.tsbEntryRemove,
                this.tsbEntryUp,
                this.tsbEntryDown,
                this.toolStripSeparator2,
                this.tsbExport});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(551, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = YAABStudio.Properties.Resources.newFile;
            this.tsbNew.ImageTransparentColor = Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new Size(23, 22);
            this.tsbNew.Text = "New Track";
            this.tsbNew.Click += new EventHandler(this.tsbNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = YAABStudio.Properties.Resources.openFile;
            this.tsbOpen.ImageTransparentColor = Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new Size(23, 22);
            this.tsbOpen.Text = "Open track file...";
            this.tsbOpen.Click += new EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = YAABStudio.Properties.Resources.saveFile;
            this.tsbSave.ImageTransparentColor = Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new Size(23, 22);
            this.tsbSave.Text = "Save track file";
            this.tsbSave.Click += new EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsbEntryAdd
            // 
            this.tsbEntryAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbEntryAdd.Image = YAABStudio.Properties.Resources.page_white_add1;
            this.tsbEntryAdd.ImageTransparentColor = Color.White;
            this.tsbEntryAdd.Name = "tsbEntryAdd";
            this.tsbEntryAdd.Size = new Size(23, 22);
            this.tsbEntryAdd.Text = "Add track entry...";
            this.tsbEntryAdd.Click += new EventHandler(this.tsbEntryNew_Click);
            // 
            // tsbEntryRemove
            // 
            this.tsbEntryRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbEntryRemove.Image = YAABStudio.Properties.Resources.page_white_delete;
            this.tsbEntryRemove.ImageTransparentColor = Color.White;
            this.tsbEntryRemove.Name = "tsbEntryRemove";
            this.tsbEntryRemove.Size = new Size(23, 22);
            this.tsbEntryRemove.Text = "Delete track entry";
            this.tsbEntryRemove.Click += new EventHandler(this.tsbRemove_Click);
            // 
            // tsbEntryUp
            // 
            this.tsbEntryUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbEntryUp.Image = YAABStudio.Properties.Resources.page_white_get;
            this.tsbEntryUp.ImageTransparentColor = Color.White;
            this.tsbEntryUp.Name = "tsbEntryUp";
            this.tsbEntryUp.Size = new Size(23, 22);
            this.tsbEntryUp.Text = "Move track entry up";
            this.tsbEntryUp.Click += new EventHandler(this.tsbEntryUp_Click);
            // 
            // tsbEntryDown
            // 
            this.tsbEntryDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbEntryDown.Image = YAABStudio.Properties.Resources.page_white_put;
            this.tsbEntryDown.ImageTransparentColor = Color.White;
            this.tsbEntryDown.Name = "tsbEntryDown";
            this.tsbEntryDown.Size = new Size(23, 22);
            this.tsbEntryDown.Text = "Move track entry down";
            this.tsbEntryDown.Click += new EventHandler(this.tsbEntryDown_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = YAABStudio.Properties.Resources.lightning;
            this.tsbExport.ImageTransparentColor = Color.White;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new Size(23, 22);
            this.tsbExport.Text = "Export to C Source...";
            this.tsbExport.Click += new EventHandler(this.tsbExport_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.entryToolStripMenuItem,
                this.actionToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(564, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.newToolStripMenuItem,
                this.openToolStripMenuItem,
                this.toolStripSeparator3,
                this.saveToolStripMenuItem,
                this.saveAsToolStripMenuItem,
                this.toolStripSeparator4,
                this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(45, 20);
            this.fileToolStripMenuItem.Text = "&Track";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = YAABStudio.Properties.Resources.newFile;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new Size(136, 22);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new EventHandler(this.tsbNew_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = YAABStudio.Properties.Resources.openFile;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new Size(136, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new EventHandler(this.tsbOpen_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(133, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = YAABStudio.Properties.Resources.saveFile;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(136, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.tsbSave_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new Size(136, 22);
            this.saveAsToolStripMenuItem.Text = "&Save As...";
            this.saveAsToolStripMenuItem.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(133, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Image = YAABStudio.Properties.Resources.door_out;
            this.closeToolStripMenuItem.ImageTransparentColor = Color.White;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new Size(136, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // entryToolStripMenuItem
            // 
            this.entryToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.newEntryToolStripMenuItem,
                this.editEntryToolStripMenuItem,
                this.removeEntryToolStripMenuItem,
                this.toolStripSeparator5,
                this.entryupToolStripMenuItem,
                this.entrydownToolStripMenuItem});
            this.entryToolStripMenuItem.Name = "entryToolStripMenuItem";
            this.entryToolStripMenuItem.Size = new Size(74, 20);
            this.entryToolStripMenuItem.Text = "Track &Entry";
            // 
            // newEntryToolStripMenuItem
            // 
            this.newEntryToolStripMenuItem.Image = YAABStudio.Properties.Resources.page_white_add;
            this.newEntryToolStripMenuItem.ImageTransparentColor = Color.White;
            this.newEntryToolStripMenuItem.Name = "newEntryToolStripMenuItem";
            this.newEntryToolStripMenuItem.Size = new Size(153, 22);
            this.newEntryToolStripMenuItem.Text = "&New Entry...";
            this.newEntryToolStripMenuItem.Click += new EventHandler(this.tsbEntryNew_Click);
            // 
            // editEntryToolStripMenuItem
            // 
            this.editEntryToolStripMenuItem.Image = YAABStudio.Properties.Resources.page_white_go;
            this.editEntryToolStripMenuItem.ImageTransparentColor = Color.White;
            this.editEntryToolStripMenuItem.Name = "editEntryToolStripMenuItem";
            this.editEntryToolStripMenuItem.Size = new Size(153, 22);
            this.editEntryToolStripMenuItem.Text = "&Edit Entry...";
            this.editEntryToolStripMenuItem.Click += new EventHandler(this.editEntryToolStripMenuItem_Click);
            // 
            // removeEntryToolStripMenuItem
            // 
            this.removeEntryToolStripMenuItem.Image = YAABStudio.Properties.Resources.page_white_delete;
            this.removeEntryToolStripMenuItem.ImageTransparentColor = Color.White;
            this.removeEntryToolStripMenuItem.Name = "removeEntryToolStripMenuItem";
            this.removeEntryToolStripMenuItem.Size = new Size(153, 22);
            this.removeEntryToolStripMenuItem.Text = "&Remove Entry";
            this.removeEntryToolStripMenuItem.Click += new EventHandler(this.tsbRemove_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(150, 6);
            // 
            // entryupToolStripMenuItem
            // 
            this.entryupToolStripMenuItem.Image = YAABStudio.Properties.Resources.page_white_get;
            this.entryupToolStripMenuItem.ImageTransparentColor = Color.White;
            this.entryupToolStripMenuItem.Name = "entryupToolStripMenuItem";
            this.entryupToolStripMenuItem.Size = new Size(153, 22);
            this.entryupToolStripMenuItem.Text = "Entry &up";
            this.entryupToolStripMenuItem.Click += new EventHandler(this.tsbEntryUp_Click);
            // 
            // entrydownToolStripMenuItem
            // 
            this.entrydownToolStripMenuItem.Image = YAABStudio.Properties.Resources.page_white_put;
            this.entrydownToolStripMenuItem.ImageTransparentColor = Color.White;
            this.entrydownToolStripMenuItem.Name = "entrydownToolStripMenuItem";
            this.entrydownToolStripMenuItem.Size = new Size(153, 22);
            this.entrydownToolStripMenuItem.Text = "Entry &down";
            this.entrydownToolStripMenuItem.Click += new EventHandler(this.tsbEntryDown_Click);
            // 
            // actionToolStripMenuItem
            // 
            this.actionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.exportCFileToolStripMenuItem});
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            this.actionToolStripMenuItem.Size = new Size(83, 20);
            this.actionToolStripMenuItem.Text = "Track &Actions";
            // 
            // exportCFileToolStripMenuItem
            // 
            this.exportCFileToolStripMenuItem.Image = YAABStudio.Properties.Resources.lightning;
            this.exportCFileToolStripMenuItem.ImageTransparentColor = Color.White;
            this.exportCFileToolStripMenuItem.Name = "exportCFileToolStripMenuItem";
            this.exportCFileToolStripMenuItem.Size = new Size(158, 22);
            this.exportCFileToolStripMenuItem.Text = "Export &C File...";
            this.exportCFileToolStripMenuItem.Click += new EventHandler(this.tsbExport_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.txtTrackName);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.lvTrack);
            this.splitContainer1.Size = new Size(551, 319);
            this.splitContainer1.SplitterDistance = 39;
            this.splitContainer1.TabIndex = 4;
            // 
            // txtTrackName
            // 
            this.txtTrackName.Location = new Point(107, 10);
            this.txtTrackName.Name = "txtTrackName";
            this.txtTrackName.Size = new Size(183, 20);
            this.txtTrackName.TabIndex = 1;
            this.txtTrackName.TextChanged += new EventHandler(this.txtTrackName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Track name:";
            // 
            // frmComposer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(551, 344);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmComposer";
            this.Text = "YAAB Composer";
            this.Load += new EventHandler(this.frmComposer_Load);
            this.Move += new EventHandler(this.frmComposer_Move);
            this.FormClosing += new FormClosingEventHandler(this.frmComposer_FormClosing);
            this.Resize += new EventHandler(this.frmComposer_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
