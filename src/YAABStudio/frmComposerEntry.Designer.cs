using System;
using System.Drawing;
using System.Windows.Forms;

namespace YAABStudio
{
    partial class frmComposerEntry
    {
        private System.ComponentModel.IContainer components = null;

        private Label lblType;
        private ComboBox cmbType;
        private GroupBox grpNote;
        private Label lblNote;
        private ComboBox cmbNote;
        private Label lblLength;
        private ComboBox cmbLength;
        private Label lblEffect;
        private ComboBox cmbEffect;
        private GroupBox grpRepeat;
        private Label lblAmount;
        private TextBox txtAmount;
        private CheckBox chkInfinite;
        private Label lblTarget;
        private NumericUpDown nudTarget;
        private GroupBox grpTempo;
        private Label lblTempo;
        private ComboBox cmbTempo;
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
            this.lblType = new Label();
            this.cmbType = new ComboBox();
            this.grpNote = new GroupBox();
            this.lblNote = new Label();
            this.cmbNote = new ComboBox();
            this.lblLength = new Label();
            this.cmbLength = new ComboBox();
            this.lblEffect = new Label();
            this.cmbEffect = new ComboBox();
            this.grpRepeat = new GroupBox();
            this.lblAmount = new Label();
            this.txtAmount = new TextBox();
            this.chkInfinite = new CheckBox();
            this.lblTarget = new Label();
            this.nudTarget = new NumericUpDown();
            this.grpTempo = new GroupBox();
            this.lblTempo = new Label();
            this.cmbTempo = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.grpNote.SuspendLayout();
            this.grpRepeat.SuspendLayout();
            this.grpTempo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTarget)).BeginInit();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(12, 15);
            this.lblType.Name = "lblType";
            this.lblType.TabIndex = 0;
            this.lblType.Text = "Type:";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Location = new Point(92, 12);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(150, 21);
            this.cmbType.TabIndex = 1;
            this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // grpNote
            // 
            this.grpNote.Controls.Add(this.lblNote);
            this.grpNote.Controls.Add(this.cmbNote);
            this.grpNote.Controls.Add(this.lblLength);
            this.grpNote.Controls.Add(this.cmbLength);
            this.grpNote.Controls.Add(this.lblEffect);
            this.grpNote.Controls.Add(this.cmbEffect);
            this.grpNote.Location = new Point(12, 39);
            this.grpNote.Name = "grpNote";
            this.grpNote.Size = new Size(260, 110);
            this.grpNote.TabIndex = 2;
            this.grpNote.TabStop = false;
            this.grpNote.Text = "Note";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new Point(6, 22);
            this.lblNote.Name = "lblNote";
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "Note:";
            // 
            // cmbNote
            // 
            this.cmbNote.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbNote.Location = new Point(80, 19);
            this.cmbNote.Name = "cmbNote";
            this.cmbNote.Size = new Size(150, 21);
            this.cmbNote.TabIndex = 1;
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new Point(6, 50);
            this.lblLength.Name = "lblLength";
            this.lblLength.TabIndex = 2;
            this.lblLength.Text = "Length:";
            // 
            // cmbLength
            // 
            this.cmbLength.Location = new Point(80, 47);
            this.cmbLength.Name = "cmbLength";
            this.cmbLength.Size = new Size(150, 21);
            this.cmbLength.TabIndex = 3;
            // 
            // lblEffect
            // 
            this.lblEffect.AutoSize = true;
            this.lblEffect.Location = new Point(6, 78);
            this.lblEffect.Name = "lblEffect";
            this.lblEffect.TabIndex = 4;
            this.lblEffect.Text = "Effect:";
            // 
            // cmbEffect
            // 
            this.cmbEffect.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEffect.Location = new Point(80, 75);
            this.cmbEffect.Name = "cmbEffect";
            this.cmbEffect.Size = new Size(150, 21);
            this.cmbEffect.TabIndex = 5;
            // 
            // grpRepeat
            // 
            this.grpRepeat.Controls.Add(this.lblAmount);
            this.grpRepeat.Controls.Add(this.txtAmount);
            this.grpRepeat.Controls.Add(this.chkInfinite);
            this.grpRepeat.Controls.Add(this.lblTarget);
            this.grpRepeat.Controls.Add(this.nudTarget);
            this.grpRepeat.Location = new Point(12, 39);
            this.grpRepeat.Name = "grpRepeat";
            this.grpRepeat.Size = new Size(260, 110);
            this.grpRepeat.TabIndex = 3;
            this.grpRepeat.TabStop = false;
            this.grpRepeat.Text = "Repeat";
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Location = new Point(6, 22);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.TabIndex = 0;
            this.lblAmount.Text = "Amount:";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new Point(80, 19);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new Size(150, 20);
            this.txtAmount.TabIndex = 1;
            // 
            // chkInfinite
            // 
            this.chkInfinite.AutoSize = true;
            this.chkInfinite.Location = new Point(80, 47);
            this.chkInfinite.Name = "chkInfinite";
            this.chkInfinite.TabIndex = 2;
            this.chkInfinite.Text = "Infinite";
            this.chkInfinite.UseVisualStyleBackColor = true;
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new Point(6, 78);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.TabIndex = 3;
            this.lblTarget.Text = "Entry:";
            // 
            // nudTarget
            // 
            this.nudTarget.Location = new Point(80, 75);
            this.nudTarget.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudTarget.Name = "nudTarget";
            this.nudTarget.Size = new Size(150, 20);
            this.nudTarget.TabIndex = 4;
            // 
            // grpTempo
            // 
            this.grpTempo.Controls.Add(this.lblTempo);
            this.grpTempo.Controls.Add(this.cmbTempo);
            this.grpTempo.Location = new Point(12, 39);
            this.grpTempo.Name = "grpTempo";
            this.grpTempo.Size = new Size(260, 110);
            this.grpTempo.TabIndex = 4;
            this.grpTempo.TabStop = false;
            this.grpTempo.Text = "Tempo";
            // 
            // lblTempo
            // 
            this.lblTempo.AutoSize = true;
            this.lblTempo.Location = new Point(6, 22);
            this.lblTempo.Name = "lblTempo";
            this.lblTempo.TabIndex = 0;
            this.lblTempo.Text = "BPM:";
            // 
            // cmbTempo
            // 
            this.cmbTempo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTempo.FormatString = "0";
            this.cmbTempo.FormattingEnabled = true;
            this.cmbTempo.Location = new Point(80, 19);
            this.cmbTempo.Name = "cmbTempo";
            this.cmbTempo.Size = new Size(150, 21);
            this.cmbTempo.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(116, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmComposerEntry
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 195);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.grpNote);
            this.Controls.Add(this.grpRepeat);
            this.Controls.Add(this.grpTempo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComposerEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Track Entry";
            this.grpNote.ResumeLayout(false);
            this.grpNote.PerformLayout();
            this.grpRepeat.ResumeLayout(false);
            this.grpRepeat.PerformLayout();
            this.grpTempo.ResumeLayout(false);
            this.grpTempo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTarget)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
