/*
 * A dialog that edits a MusicTrackEntry in place. The constructor fills the lists from the enums
 * and MusicTables, then loads the entry's current values. Choosing a type shows only the matching
 * group box, and OK checks the typed text before writing back. Only the fields of the chosen type
 * are written, and the others keep their old values.
 */
using System;
using System.Windows.Forms;

namespace YAABStudio
{
    /// <summary>
    /// Edits one track entry. OK writes the values into the entry, Cancel leaves it untouched.
    /// </summary>
    public partial class frmComposerEntry : Form
    {
        private MusicTrackEntry entry;

        public frmComposerEntry(MusicTrackEntry entry)
        {
            InitializeComponent();
            this.entry = entry;

            foreach (MusicTrackEntryType type in Enum.GetValues(typeof(MusicTrackEntryType)))
                cmbType.Items.Add(type);
            foreach (MusicTrackEntryEffect effect in Enum.GetValues(typeof(MusicTrackEntryEffect)))
                cmbEffect.Items.Add(effect);
            foreach (double length in MusicTables.Lengths)
                cmbLength.Items.Add(length);
            cmbNote.Items.AddRange(MusicTables.Notes);
            cmbTempo.Items.AddRange(MusicTables.TempoTable);

            // Setting the type raises SelectedIndexChanged, so the matching group box is shown
            // before the dialog appears.
            cmbType.SelectedItem = entry.type;
            // MusicTablesNoteEntry does not override Equals, so a note is selected only if
            // entry.note is the same object as one in MusicTables.Notes.
            cmbNote.SelectedItem = entry.note;
            // count holds the note length for notes and the repeat amount for repeats, so both
            // boxes start from it.
            cmbLength.Text = entry.count.ToString();
            cmbEffect.SelectedItem = entry.effect;
            txtAmount.Text = entry.count.ToString();
            chkInfinite.Checked = entry.infiniteRepeat;
            // nudTarget accepts only 0 to 65535, and any other targetId makes this assignment
            // throw.
            nudTarget.Value = entry.targetId;
            cmbTempo.SelectedItem = entry.tempo;
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three groups share one location, and exactly one of these comparisons is true.
            grpNote.Visible = cmbType.SelectedItem.Equals(MusicTrackEntryType.Note);
            grpRepeat.Visible = cmbType.SelectedItem.Equals(MusicTrackEntryType.Repeat);
            grpTempo.Visible = cmbType.SelectedItem.Equals(MusicTrackEntryType.Tempo);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MusicTrackEntryType type = (MusicTrackEntryType)cmbType.SelectedItem;
            double length = 0;
            int amount = 0;

            // Only the text for the chosen type is parsed, with the current culture, so an invalid
            // amount does not block saving a note.
            if (type == MusicTrackEntryType.Note && !double.TryParse(cmbLength.Text, out length))
            {
                MessageBox.Show(this, "The length must be a number.", "YAAB Composer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (type == MusicTrackEntryType.Repeat && !int.TryParse(txtAmount.Text, out amount))
            {
                MessageBox.Show(this, "The amount must be a whole number.", "YAAB Composer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Nothing is written until both checks pass, so rejected input leaves the entry
            // unchanged.
            entry.type = type;
            switch (type)
            {
                case MusicTrackEntryType.Note:
                    entry.note = (MusicTablesNoteEntry)cmbNote.SelectedItem;
                    entry.count = length;
                    entry.effect = (MusicTrackEntryEffect)cmbEffect.SelectedItem;
                    break;
                case MusicTrackEntryType.Repeat:
                    entry.count = amount;
                    entry.infiniteRepeat = chkInfinite.Checked;
                    entry.targetId = (int)nudTarget.Value;
                    break;
                case MusicTrackEntryType.Tempo:
                    entry.tempo = (TempoTableEntry)cmbTempo.SelectedItem;
                    break;
            }
            // On a form shown with ShowDialog, this closes it and returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
