using System;
using System.Drawing;
using System.Windows.Forms;

namespace YAABStudio
{
    partial class frmProjectOptions
    {
        private System.ComponentModel.IContainer components = null;

        private Label lblName;
        private TextBox txtName;
        private Label lblRevision;
        private ComboBox cmbRevision;
        private Label lblClock;
        private TextBox txtClock;
        private Label lblOptimizer;
        private ComboBox cmbOptimizer;
        private Label lblPrintf;
        private ComboBox cmbPrintf;
        private CheckBox chkFloat;
        private CheckBox chkAdvanced;
        private GroupBox grpAdvanced;
        private CheckBox chkUnsignedBitfields;
        private CheckBox chkPackStruct;
        private CheckBox chkShortEnums;
        private Label lblCFlags;
        private TextBox txtCFlags;
        private Label lblLFlags;
        private TextBox txtLFlags;
        private Button btnOK;
        private Button btnCancel;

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
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblRevision = new Label();
            this.cmbRevision = new ComboBox();
            this.lblClock = new Label();
            this.txtClock = new TextBox();
            this.lblOptimizer = new Label();
            this.cmbOptimizer = new ComboBox();
            this.lblPrintf = new Label();
            this.cmbPrintf = new ComboBox();
            this.chkFloat = new CheckBox();
            this.chkAdvanced = new CheckBox();
            this.grpAdvanced = new GroupBox();
            this.chkUnsignedBitfields = new CheckBox();
            this.chkPackStruct = new CheckBox();
            this.chkShortEnums = new CheckBox();
            this.lblCFlags = new Label();
            this.txtCFlags = new TextBox();
            this.lblLFlags = new Label();
            this.txtLFlags = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.grpAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(128, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(200, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblRevision
            // 
            this.lblRevision.AutoSize = true;
            this.lblRevision.Location = new Point(12, 42);
            this.lblRevision.Name = "lblRevision";
            this.lblRevision.TabIndex = 2;
            this.lblRevision.Text = "YAAB revision:";
            // 
            // cmbRevision
            // 
            this.cmbRevision.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRevision.Location = new Point(128, 39);
            this.cmbRevision.Name = "cmbRevision";
            this.cmbRevision.Size = new Size(200, 21);
            this.cmbRevision.TabIndex = 3;
            // 
            // lblClock
            // 
            this.lblClock.AutoSize = true;
            this.lblClock.Location = new Point(12, 69);
            this.lblClock.Name = "lblClock";
            this.lblClock.TabIndex = 4;
            this.lblClock.Text = "Clock (Hz):";
            // 
            // txtClock
            // 
            this.txtClock.Location = new Point(128, 66);
            this.txtClock.Name = "txtClock";
            this.txtClock.Size = new Size(200, 20);
            this.txtClock.TabIndex = 5;
            // 
            // lblOptimizer
            // 
            this.lblOptimizer.AutoSize = true;
            this.lblOptimizer.Location = new Point(12, 96);
            this.lblOptimizer.Name = "lblOptimizer";
            this.lblOptimizer.TabIndex = 6;
            this.lblOptimizer.Text = "Optimization:";
            // 
            // cmbOptimizer
            // 
            this.cmbOptimizer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOptimizer.Location = new Point(128, 93);
            this.cmbOptimizer.Name = "cmbOptimizer";
            this.cmbOptimizer.Size = new Size(200, 21);
            this.cmbOptimizer.TabIndex = 7;
            // 
            // lblPrintf
            // 
            this.lblPrintf.AutoSize = true;
            this.lblPrintf.Location = new Point(12, 123);
            this.lblPrintf.Name = "lblPrintf";
            this.lblPrintf.TabIndex = 8;
            this.lblPrintf.Text = "Printf:";
            // 
            // cmbPrintf
            // 
            this.cmbPrintf.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintf.Location = new Point(128, 120);
            this.cmbPrintf.Name = "cmbPrintf";
            this.cmbPrintf.Size = new Size(200, 21);
            this.cmbPrintf.TabIndex = 9;
            // 
            // chkFloat
            // 
            this.chkFloat.AutoSize = true;
            this.chkFloat.Location = new Point(15, 150);
            this.chkFloat.Name = "chkFloat";
            this.chkFloat.TabIndex = 10;
            this.chkFloat.Text = "Float support";
            this.chkFloat.UseVisualStyleBackColor = true;
            // 
            // chkAdvanced
            // 
            this.chkAdvanced.AutoSize = true;
            this.chkAdvanced.Location = new Point(15, 173);
            this.chkAdvanced.Name = "chkAdvanced";
            this.chkAdvanced.TabIndex = 11;
            this.chkAdvanced.Text = "Advanced options";
            this.chkAdvanced.UseVisualStyleBackColor = true;
            this.chkAdvanced.CheckedChanged += new EventHandler(this.chkAdvanced_CheckedChanged);
            // 
            // grpAdvanced
            // 
            this.grpAdvanced.Controls.Add(this.chkUnsignedBitfields);
            this.grpAdvanced.Controls.Add(this.chkPackStruct);
            this.grpAdvanced.Controls.Add(this.chkShortEnums);
            this.grpAdvanced.Controls.Add(this.lblCFlags);
            this.grpAdvanced.Controls.Add(this.txtCFlags);
            this.grpAdvanced.Controls.Add(this.lblLFlags);
            this.grpAdvanced.Controls.Add(this.txtLFlags);
            this.grpAdvanced.Location = new Point(12, 196);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new Size(316, 145);
            this.grpAdvanced.TabIndex = 12;
            this.grpAdvanced.TabStop = false;
            this.grpAdvanced.Text = "Advanced options";
            // 
            // chkUnsignedBitfields
            // 
            this.chkUnsignedBitfields.AutoSize = true;
            this.chkUnsignedBitfields.Location = new Point(6, 19);
            this.chkUnsignedBitfields.Name = "chkUnsignedBitfields";
            this.chkUnsignedBitfields.TabIndex = 0;
            this.chkUnsignedBitfields.Text = "Unsigned bitfields";
            this.chkUnsignedBitfields.UseVisualStyleBackColor = true;
            // 
            // chkPackStruct
            // 
            this.chkPackStruct.AutoSize = true;
            this.chkPackStruct.Location = new Point(6, 42);
            this.chkPackStruct.Name = "chkPackStruct";
            this.chkPackStruct.TabIndex = 1;
            this.chkPackStruct.Text = "Pack structures";
            this.chkPackStruct.UseVisualStyleBackColor = true;
            // 
            // chkShortEnums
            // 
            this.chkShortEnums.AutoSize = true;
            this.chkShortEnums.Location = new Point(6, 65);
            this.chkShortEnums.Name = "chkShortEnums";
            this.chkShortEnums.TabIndex = 2;
            this.chkShortEnums.Text = "Short enums";
            this.chkShortEnums.UseVisualStyleBackColor = true;
            // 
            // lblCFlags
            // 
            this.lblCFlags.AutoSize = true;
            this.lblCFlags.Location = new Point(6, 93);
            this.lblCFlags.Name = "lblCFlags";
            this.lblCFlags.TabIndex = 3;
            this.lblCFlags.Text = "Compiler flags:";
            // 
            // txtCFlags
            // 
            this.txtCFlags.Location = new Point(110, 90);
            this.txtCFlags.Name = "txtCFlags";
            this.txtCFlags.Size = new Size(200, 20);
            this.txtCFlags.TabIndex = 4;
            // 
            // lblLFlags
            // 
            this.lblLFlags.AutoSize = true;
            this.lblLFlags.Location = new Point(6, 119);
            this.lblLFlags.Name = "lblLFlags";
            this.lblLFlags.TabIndex = 5;
            this.lblLFlags.Text = "Linker flags:";
            // 
            // txtLFlags
            // 
            this.txtLFlags.Location = new Point(110, 116);
            this.txtLFlags.Name = "txtLFlags";
            this.txtLFlags.Size = new Size(200, 20);
            this.txtLFlags.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(172, 350);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(253, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmProjectOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(340, 385);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblRevision);
            this.Controls.Add(this.cmbRevision);
            this.Controls.Add(this.lblClock);
            this.Controls.Add(this.txtClock);
            this.Controls.Add(this.lblOptimizer);
            this.Controls.Add(this.cmbOptimizer);
            this.Controls.Add(this.lblPrintf);
            this.Controls.Add(this.cmbPrintf);
            this.Controls.Add(this.chkFloat);
            this.Controls.Add(this.chkAdvanced);
            this.Controls.Add(this.grpAdvanced);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProjectOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Project Options";
            this.grpAdvanced.ResumeLayout(false);
            this.grpAdvanced.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
