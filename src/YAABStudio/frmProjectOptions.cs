/*
 * Shows a project's build options in a dialog and, on OK, writes them back into the same project
 * object the caller passed. The constructor fills each combo box with every value of its enum,
 * copies each project setting into its control, and shows the advanced group only when that option
 * is on. OK checks the clock text before changing anything. Cancel is the designer's
 * DialogResult.Cancel button and changes nothing.
 */
using System;
using System.Windows.Forms;

namespace YAABStudio
{
    /// <summary>
    /// Edits a project's build options. OK writes them into the project, Cancel leaves it
    /// untouched.
    /// </summary>
    public partial class frmProjectOptions : Form
    {
        /// <summary>
        /// The caller's object, which is changed in place, so the caller sees the new values
        /// without copying them back.
        /// </summary>
        private YAABProject project;

        public frmProjectOptions(YAABProject project)
        {
            InitializeComponent();
            this.project = project;

            // The combo items are the enum values themselves, so SelectedItem can be set from the
            // project's value and cast straight back in btnOK_Click.
            foreach (_YAABRevision revision in Enum.GetValues(typeof(_YAABRevision)))
                cmbRevision.Items.Add(revision);
            foreach (_WinAVROptimizer optimizer in Enum.GetValues(typeof(_WinAVROptimizer)))
                cmbOptimizer.Items.Add(optimizer);
            foreach (_PrintfLevel level in Enum.GetValues(typeof(_PrintfLevel)))
                cmbPrintf.Items.Add(level);

            txtName.Text = project.Name;
            cmbRevision.SelectedItem = project.Revision;
            txtClock.Text = project.CustomClockFrequency.ToString();
            cmbOptimizer.SelectedItem = project.Optimizer;
            cmbPrintf.SelectedItem = project.PrintfLevel;
            chkFloat.Checked = project.FloatSupport;
            chkAdvanced.Checked = project.AdvancedOptions;
            chkUnsignedBitfields.Checked = project.UnsignedBitfields;
            chkPackStruct.Checked = project.PackStruct;
            chkShortEnums.Checked = project.ShortEnums;
            txtCFlags.Text = project.CustomCFlags;
            txtLFlags.Text = project.CustomLFlags;
            // Setting Checked to false raises no CheckedChanged event, so the group's visibility
            // is set here as well.
            grpAdvanced.Visible = chkAdvanced.Checked;
        }

        private void chkAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            grpAdvanced.Visible = chkAdvanced.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 0 or empty means the default clock.
            uint clock = 0;
            // Empty text keeps clock at 0. Any other text must parse as an unsigned whole number:
            // "16000000" gives 16000000, while "16 MHz" or "-1" shows the warning and returns with
            // the dialog still open.
            if (txtClock.Text.Trim() != "" && !uint.TryParse(txtClock.Text.Trim(), out clock))
            {
                MessageBox.Show(this, "The clock frequency must be a whole number of Hz.", "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Nothing is written before the clock check passes, so a rejected clock leaves the
            // project unchanged. Advanced settings are written even while their group is hidden.
            project.Name = txtName.Text;
            project.Revision = (_YAABRevision)cmbRevision.SelectedItem;
            project.CustomClockFrequency = clock;
            project.Optimizer = (_WinAVROptimizer)cmbOptimizer.SelectedItem;
            project.PrintfLevel = (_PrintfLevel)cmbPrintf.SelectedItem;
            project.FloatSupport = chkFloat.Checked;
            project.AdvancedOptions = chkAdvanced.Checked;
            project.UnsignedBitfields = chkUnsignedBitfields.Checked;
            project.PackStruct = chkPackStruct.Checked;
            project.ShortEnums = chkShortEnums.Checked;
            project.CustomCFlags = txtCFlags.Text;
            project.CustomLFlags = txtLFlags.Text;
            // Setting DialogResult closes the modal dialog and tells mnuOptions_Click to refresh
            // the tree and title.
            DialogResult = DialogResult.OK;
        }
    }
}
