namespace YAABStudio
{
  partial class frmProgram
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.grpProgram = new System.Windows.Forms.GroupBox();
      this.btnProgramEEPROM = new System.Windows.Forms.Button();
      this.btnFileEEPROM = new System.Windows.Forms.Button();
      this.txtFileEEPROM = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.btnProgramFLASH = new System.Windows.Forms.Button();
      this.btnFileFLASH = new System.Windows.Forms.Button();
      this.txtFileFLASH = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.lblStatus = new System.Windows.Forms.Label();
      this.prgProgress = new System.Windows.Forms.ProgressBar();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lblCOMPort = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.btnStopStart = new System.Windows.Forms.Button();
      this.grpProgram.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpProgram
      // 
      this.grpProgram.Controls.Add(this.btnProgramEEPROM);
      this.grpProgram.Controls.Add(this.btnFileEEPROM);
      this.grpProgram.Controls.Add(this.txtFileEEPROM);
      this.grpProgram.Controls.Add(this.label3);
      this.grpProgram.Controls.Add(this.btnProgramFLASH);
      this.grpProgram.Controls.Add(this.btnFileFLASH);
      this.grpProgram.Controls.Add(this.txtFileFLASH);
      this.grpProgram.Controls.Add(this.label2);
      this.grpProgram.Location = new System.Drawing.Point(15, 75);
      this.grpProgram.Name = "grpProgram";
      this.grpProgram.Size = new System.Drawing.Size(446, 78);
      this.grpProgram.TabIndex = 1;
      this.grpProgram.TabStop = false;
      this.grpProgram.Text = "Program YAAB";
      // 
      // btnProgramEEPROM
      // 
      this.btnProgramEEPROM.Location = new System.Drawing.Point(365, 45);
      this.btnProgramEEPROM.Name = "btnProgramEEPROM";
      this.btnProgramEEPROM.Size = new System.Drawing.Size(75, 23);
      this.btnProgramEEPROM.TabIndex = 7;
      this.btnProgramEEPROM.Text = "Program";
      this.btnProgramEEPROM.UseVisualStyleBackColor = true;
      this.btnProgramEEPROM.Click += new System.EventHandler(this.btnProgramEEPROM_Click);
      // 
      // btnFileEEPROM
      // 
      this.btnFileEEPROM.Location = new System.Drawing.Point(334, 45);
      this.btnFileEEPROM.Name = "btnFileEEPROM";
      this.btnFileEEPROM.Size = new System.Drawing.Size(27, 23);
      this.btnFileEEPROM.TabIndex = 6;
      this.btnFileEEPROM.Text = "...";
      this.btnFileEEPROM.UseVisualStyleBackColor = true;
      this.btnFileEEPROM.Click += new System.EventHandler(this.btnFileEEPROM_Click);
      // 
      // txtFileEEPROM
      // 
      this.txtFileEEPROM.Location = new System.Drawing.Point(137, 48);
      this.txtFileEEPROM.Name = "txtFileEEPROM";
      this.txtFileEEPROM.Size = new System.Drawing.Size(191, 20);
      this.txtFileEEPROM.TabIndex = 5;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(6, 51);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(95, 13);
      this.label3.TabIndex = 4;
      this.label3.Text = "Program EEPROM";
      // 
      // btnProgramFLASH
      // 
      this.btnProgramFLASH.Location = new System.Drawing.Point(365, 17);
      this.btnProgramFLASH.Name = "btnProgramFLASH";
      this.btnProgramFLASH.Size = new System.Drawing.Size(75, 23);
      this.btnProgramFLASH.TabIndex = 3;
      this.btnProgramFLASH.Text = "Program";
      this.btnProgramFLASH.UseVisualStyleBackColor = true;
      this.btnProgramFLASH.Click += new System.EventHandler(this.btnProgramFLASH_Click);
      // 
      // btnFileFLASH
      // 
      this.btnFileFLASH.Location = new System.Drawing.Point(334, 17);
      this.btnFileFLASH.Name = "btnFileFLASH";
      this.btnFileFLASH.Size = new System.Drawing.Size(27, 23);
      this.btnFileFLASH.TabIndex = 2;
      this.btnFileFLASH.Text = "...";
      this.btnFileFLASH.UseVisualStyleBackColor = true;
      this.btnFileFLASH.Click += new System.EventHandler(this.btnFileFLASH_Click);
      // 
      // txtFileFLASH
      // 
      this.txtFileFLASH.Location = new System.Drawing.Point(137, 19);
      this.txtFileFLASH.Name = "txtFileFLASH";
      this.txtFileFLASH.Size = new System.Drawing.Size(191, 20);
      this.txtFileFLASH.TabIndex = 1;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 22);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(83, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "Program FLASH";
      // 
      // lblStatus
      // 
      this.lblStatus.AutoSize = true;
      this.lblStatus.Location = new System.Drawing.Point(21, 163);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(0, 13);
      this.lblStatus.TabIndex = 4;
      // 
      // prgProgress
      // 
      this.prgProgress.Location = new System.Drawing.Point(12, 179);
      this.prgProgress.Name = "prgProgress";
      this.prgProgress.Size = new System.Drawing.Size(446, 23);
      this.prgProgress.TabIndex = 5;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.lblCOMPort);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.btnStopStart);
      this.groupBox1.Location = new System.Drawing.Point(15, 13);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(443, 56);
      this.groupBox1.TabIndex = 6;
      this.groupBox1.TabStop = false;
      // 
      // lblCOMPort
      // 
      this.lblCOMPort.AutoSize = true;
      this.lblCOMPort.Location = new System.Drawing.Point(243, 24);
      this.lblCOMPort.Name = "lblCOMPort";
      this.lblCOMPort.Size = new System.Drawing.Size(10, 13);
      this.lblCOMPort.TabIndex = 2;
      this.lblCOMPort.Text = "-";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(134, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(103, 13);
      this.label1.TabIndex = 1;
      this.label1.Text = "Communication port:";
      // 
      // btnStopStart
      // 
      this.btnStopStart.Location = new System.Drawing.Point(9, 19);
      this.btnStopStart.Name = "btnStopStart";
      this.btnStopStart.Size = new System.Drawing.Size(75, 23);
      this.btnStopStart.TabIndex = 0;
      this.btnStopStart.Text = "&Stop YAAB";
      this.btnStopStart.UseVisualStyleBackColor = true;
      this.btnStopStart.Click += new System.EventHandler(this.btnStopStart_Click);
      // 
      // frmProgram
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(470, 213);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.prgProgress);
      this.Controls.Add(this.lblStatus);
      this.Controls.Add(this.grpProgram);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmProgram";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "YAAB Programmer";
      this.Load += new System.EventHandler(this.frmProgram_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProgram_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmProgram_FormClosed);
      this.Move += new System.EventHandler(this.frmProgram_Move);
      this.grpProgram.ResumeLayout(false);
      this.grpProgram.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.GroupBox grpProgram;
    private System.Windows.Forms.Button btnProgramEEPROM;
    private System.Windows.Forms.Button btnFileEEPROM;
    private System.Windows.Forms.TextBox txtFileEEPROM;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button btnProgramFLASH;
    private System.Windows.Forms.Button btnFileFLASH;
    private System.Windows.Forms.TextBox txtFileFLASH;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.ProgressBar prgProgress;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button btnStopStart;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblCOMPort;
  }
}
