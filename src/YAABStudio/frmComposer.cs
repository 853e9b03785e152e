/*
 * Edits a music track as an ordered list of entries shown in a list view, keeping the view in step
 * with a MusicTrack object. Entry edits follow a common pattern: track.entries is changed,
 * GenerateIDs renumbers it, RecreateRepeats rebuilds the repeat links (a false result is reported
 * as repeats nested deeper than 3), FillList redraws the whole view and SetUnsaved marks the title
 * bar. Rows map back to entries through each item's Tag, and an extra "New..." row follows the
 * entries. The Saved flag and TrackFilename decide whether saving asks for a path and whether New,
 * Open and closing the window first ask to save. The window's position and size are mirrored into
 * the application settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace YAABStudio
{
    public partial class frmComposer : Form
    {
        /// <summary>
        /// Empty means the track has no file yet, so the title shows [Untitled] and SaveProject
        /// asks for a path.
        /// </summary>
        internal string TrackFilename = "";
        /// <summary>
        /// Can be set before the form loads; Load creates an empty track only when it is still
        /// null.
        /// </summary>
        internal MusicTrack track;
        /// <summary>
        /// Starts true so an empty new track closes without a prompt; SetUnsaved clears it, and a
        /// successful save, a discard or an open sets it again.
        /// </summary>
        private bool Saved = true;
        /// <summary>
        /// Template for the next added entry: null until the first entry is confirmed, then a clone
        /// of the last confirmed one.
        /// </summary>
        internal MusicTrackEntry LastNewEntry = null;

        public frmComposer()
        {
            InitializeComponent();
        }

        private void frmComposer_Load(object sender, EventArgs e)
        {
            if (track == null) track = new MusicTrack();
            UpdateTitlebar();
            FillList();
            // Stored bounds are used only when both height and width are non-zero; otherwise the
            // current position and size are written to the settings as starting values.
            if ((YAABStudio.Properties.Settings.Default.frmComposer_H != 0) && (YAABStudio.Properties.Settings.Default.frmComposer_W != 0))
            {
                Location = new Point(YAABStudio.Properties.Settings.Default.frmComposer_X, YAABStudio.Properties.Settings.Default.frmComposer_Y);
                Size = new Size(YAABStudio.Properties.Settings.Default.frmComposer_W, YAABStudio.Properties.Settings.Default.frmComposer_H);
            }
            else
            {
                YAABStudio.Properties.Settings.Default.frmComposer_X = Location.X;
                YAABStudio.Properties.Settings.Default.frmComposer_Y = Location.Y;
                YAABStudio.Properties.Settings.Default.frmComposer_W = Size.Width;
                YAABStudio.Properties.Settings.Default.frmComposer_H = Size.Height;
            }
        }

        /// <summary>
        /// The title is rebuilt only on the first change after a save, not on every edit.
        /// </summary>
        public void SetUnsaved()
        {
            if (Saved)
            {
                Saved = false;
                UpdateTitlebar();
            }
        }

        public void UpdateTitlebar()
        {
            // For a track saved as C:\music\song.ymt and then edited, the result is "YAAB Composer
            // - [song.ymt]*"; GetFileName drops the folder.
            Text = "YAAB Composer -";
            if (TrackFilename != "")
            {
                Text += " [" + Path.GetFileName(TrackFilename) + "]";
            }
            else
            {
                Text += " [Untitled]";
            }
            if (!Saved)
            {
                Text += "*";
            }
        }

        /// <summary>
        /// Rebuilds the whole view from track, so row i matches track.entries[i] and any selection
        /// is lost; callers that keep a selection set it again afterwards.
        /// </summary>
        public void FillList()
        {
            ListViewItem lvi;
            ListViewItem.ListViewSubItem lvsi;

            txtTrackName.Text = track.Name;
            lvTrack.Items.Clear();
            foreach (MusicTrackEntry mte in track.entries)
            {
                lvi = new ListViewItem();
                // Without this, the per-cell back colours of the jump columns below would not
                // show.
                lvi.UseItemStyleForSubItems = false;
                // The # column shows the entry's ID string, which GenerateIDs refreshes after any
                // reordering.
                lvi.Text = mte.strId;
                lvi.SubItems.Add(mte.type.ToString());
                switch (mte.type)
                {
                    case MusicTrackEntryType.Note:
                        lvi.SubItems.Add(mte.count.ToString());
                        lvi.SubItems.Add(mte.effect.ToString());
                        lvi.SubItems.Add(mte.note.ToString());
                        break;
                    // Repeat rows show the count or Infinite, leave the Effect column blank and
                    // show the target entry's ID in the Note/entry column.
                    case MusicTrackEntryType.Repeat:
                        if (mte.infiniteRepeat)
                        {
                            lvi.SubItems.Add("Infinite");
                        }
                        else
                        {
                            lvi.SubItems.Add(mte.count.ToString());
                        }
                        lvi.SubItems.Add("");
                        lvi.SubItems.Add(mte.targetId.ToString());
                        break;
                    case MusicTrackEntryType.Tempo:
                        // The "0" format rounds to a whole number, so a tempo of 120.6 shows as
                        // 121.
                        lvi.SubItems.Add(String.Format("{0:0}", mte.tempo));
                        lvi.SubItems.Add("");
                        lvi.SubItems.Add("");
                        break;
                }
                // The remove and move handlers read the entry back from here.
                lvi.Tag = mte;
                // Three empty cells, one per jump flag, fill the untitled columns and are coloured
                // when the flag is set: index 0 green, 1 blue, 2 salmon.
                for (int i = 0; i < 3; i++)
                {
                    lvsi = lvi.SubItems.Add("");
                    if (mte.Jumps[i])
                    {
                        switch (i)
                        {
                            case 0:
                                lvsi.BackColor = Color.LightGreen;
                                break;
                            case 1:
                                lvsi.BackColor = Color.LightBlue;
                                break;
                            case 2:
                                lvsi.BackColor = Color.LightSalmon;
                                break;
                        }
                    }
                }
                lvTrack.Items.Add(lvi);
            }
            // Placeholder row with no Tag at index entries.Count; a double-click on it adds an
            // entry.
            lvTrack.Items.Add("New...");
        }

        /// <summary>
        /// The entry is appended before the dialog opens, so GenerateIDs and RecreateRepeats see it
        /// in its final place.
        /// </summary>
        private void tsbEntryNew_Click(object sender, EventArgs e)
        {
            MusicTrackEntry mte;
            // The first new entry starts from defaults; later ones start as a copy of the last
            // confirmed entry.
            if (LastNewEntry == null)
            {
                mte = new MusicTrackEntry();
            }
            else
            {
                mte = (MusicTrackEntry)LastNewEntry.Clone();
            }
            frmComposerEntry f = new frmComposerEntry(mte);
            track.entries.Add(mte);
            // The same dialog is shown again while a confirmed repeat leaves the repeats
            // unbuildable, so the user can change it or cancel.
            while(true)
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    track.GenerateIDs();
                    if ((mte.type == MusicTrackEntryType.Repeat) && (!track.RecreateRepeats()))
                    {
                        MessageBox.Show("Repeats cannot exceed a depth of 3!", "YAAB Composer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        LastNewEntry = (MusicTrackEntry)mte.Clone();
                        break;
                    }
                }
                else
                {
                    // Cancel takes the appended entry out again; the list is still redrawn below.
                    track.entries.Remove(mte);
                    break;
                }
            }
            f.Dispose();
            FillList();
            SetUnsaved();
        }

        /// <summary>
        /// Edits the selected row's entry in place through the dialog; the placeholder row starts
        /// an add instead.
        /// </summary>
        private void lvTrack_DoubleClick(object sender, EventArgs e)
        {
            if (lvTrack.SelectedIndices.Count > 0)
            {
                if (lvTrack.SelectedItems[0].Text == "New...")
                {
                    tsbEntryNew_Click(sender, e);
                    return;
                }
                int i = lvTrack.SelectedIndices[0];
                MusicTrackEntry original = track.entries[i];
                // Copy taken before the dialog changes the entry; Cancel puts it back at index i.
                MusicTrackEntry backup = (MusicTrackEntry)original.Clone();
                frmComposerEntry f = new frmComposerEntry(track.entries[lvTrack.SelectedIndices[0]]);
                // The dialog is shown again while the edited entry is a repeat and RecreateRepeats
                // still fails, as the warning above reports after each OK.
                do
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        track.GenerateIDs();
                        if ((original.type == MusicTrackEntryType.Repeat) && (!track.RecreateRepeats()))
                        {
                            MessageBox.Show("Repeats cannot exceed a depth of 3!", "YAAB Composer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        track.entries[i] = backup;
                    }
                }
                while((original.type == MusicTrackEntryType.Repeat) && (!track.RecreateRepeats()));
                f.Dispose();
                FillList();
                SetUnsaved();
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            SaveProject(false);
        }

        /// <summary>
        /// saveAs forces the file dialog; otherwise it appears only for an untitled track. A
        /// cancelled dialog or an exception leaves Saved unchanged, which CloseProject uses to tell
        /// whether the save worked.
        /// </summary>
        private void SaveProject(bool saveAs)
        {
            try
            {
                if (saveAs || (TrackFilename.Length == 0))
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save Track File As...";
                    sfd.Filter = "YAAB Music Track (*.ymt)|*.ymt";
                    // Pre-fills the dialog with the current path, which is empty for an untitled
                    // track.
                    sfd.FileName = TrackFilename;
                    sfd.OverwritePrompt = true;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        TrackFilename = sfd.FileName;
                    }
                    else
                    {
                        return;
                    }
                }
                // Saved is set only after SaveXML returns; an exception skips both this and the
                // title update and lands in the message below.
                track.SaveXML(TrackFilename);
                Saved = true;
                UpdateTitlebar();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Saving track failed: " + e.Message, "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Removes the entries of the selected rows, matched by Tag; with nothing selected it still
        /// renumbers and redraws.
        /// </summary>
        private void tsbRemove_Click(object sender, EventArgs e)
        {
            if (lvTrack.SelectedItems.Count > 0)
            {
                MusicTrackEntry mte;
                foreach (ListViewItem lvi in lvTrack.SelectedItems)
                {
                    mte = (MusicTrackEntry)lvi.Tag;
                    track.entries.Remove(mte);
                }
            }
            // Removing an entry can leave repeat links and IDs out of date, so both are rebuilt.
            track.GenerateIDs();
            track.RecreateRepeats();
            FillList();
            SetUnsaved();
        }

        /// <summary>
        /// CloseProject first settles unsaved changes and empties the track; choosing Cancel at its
        /// prompt aborts the open.
        /// </summary>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (!CloseProject())
            {
                return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "YAAB Music Track (*.ymt)|*.ymt";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Set before loading so the freshly loaded track shows no asterisk once the
                    // title is updated.
                    Saved = true;
                    track = new MusicTrack();
                    TrackFilename = ofd.FileName;
                    track.LoadFromXML(TrackFilename);
                    FillList();
                    UpdateTitlebar();
                }
                catch (Exception ex)
                {
                    // The empty, untitled track stays, so a later save cannot overwrite the file.
                    track = new MusicTrack();
                    TrackFilename = "";
                    MessageBox.Show("Error loading track: " + ex.Message, "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Repeat nesting is checked before exporting; the text from ExportCode goes to the
        /// clipboard, and errors from it or the clipboard are shown.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (!track.RecreateRepeats())
            {
                MessageBox.Show("Repeats cannot exceed a depth of 3!", "YAAB Composer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                Clipboard.SetText(track.ExportCode());
                MessageBox.Show("Track has been copied to the clipboard.", "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error exporting track: " + ex.Message, "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Moves the first selected entry whose upper neighbour is unselected up one place; the top
        /// entry cannot move.
        /// </summary>
        private void tsbEntryUp_Click(object sender, EventArgs e)
        {
            MusicTrackEntry mte;
            if (lvTrack.SelectedItems.Count == 0)
            {
                return;
            }
            SetUnsaved();
            // The bound entries.Count keeps the placeholder row, whose index equals Count, out of
            // the scan.
            for (int i = 0; i < track.entries.Count; i++)
            {
                if (lvTrack.Items[i].Selected)
                {
                    if (i > 0)
                    {
                        if (!lvTrack.Items[i - 1].Selected)
                        {
                            // Example: entries A,B,C with C selected (i = 2) become A,C,B, and row
                            // 1 is selected after the redraw.
                            mte = (MusicTrackEntry)lvTrack.Items[i].Tag;
                            track.entries.Remove(mte);
                            track.entries.Insert(i - 1, mte);
                            track.GenerateIDs();
                            // If the new order breaks repeat nesting, the entry goes back to index
                            // i, is renumbered and reselected.
                            if (!track.RecreateRepeats())
                            {
                                MessageBox.Show("Repeats cannot exceed a depth of 3!", "YAAB Composer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                track.entries.Remove(mte);
                                track.entries.Insert(i, mte);
                                track.GenerateIDs();
                                FillList();
                                // FillList clears the selection, so it is restored on the entry's
                                // row.
                                lvTrack.Items[i].Selected = true;
                            }
                            else
                            {
                                FillList();
                                lvTrack.Items[i - 1].Selected = true;
                            }
                            // Only one entry moves per click.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the move up, scanning from the last entry so the lowest selected entry with an
        /// unselected entry below moves; the last entry cannot move down.
        /// </summary>
        private void tsbEntryDown_Click(object sender, EventArgs e)
        {
            MusicTrackEntry mte;
            if (lvTrack.SelectedItems.Count == 0)
            {
                return;
            }
            SetUnsaved();
            // max is the last entry's index; the placeholder row at entries.Count is never read.
            int max = track.entries.Count - 1;
            for (int i = max; i > -1; i--)
            {
                if (lvTrack.Items[i].Selected)
                {
                    if (i < max)
                    {
                        if (!lvTrack.Items[i + 1].Selected)
                        {
                            mte = (MusicTrackEntry)lvTrack.Items[i].Tag;
                            track.entries.Remove(mte);
                            track.entries.Insert(i + 1, mte);
                            track.GenerateIDs();
                            if (!track.RecreateRepeats())
                            {
                                MessageBox.Show("Repeats cannot exceed a depth of 3!", "YAAB Composer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                track.entries.Remove(mte);
                                track.entries.Insert(i, mte);
                                track.GenerateIDs();
                                FillList();
                                lvTrack.Items[i].Selected = true;
                            }
                            else
                            {
                                FillList();
                                lvTrack.Items[i + 1].Selected = true;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The result is not needed here: on Cancel the current track simply stays.
        /// </summary>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            CloseProject();
        }

        /// <summary>
        /// Returns true once the track has been replaced by an empty untitled one, false when the
        /// user cancels or the save does not complete; New, Open and form closing all go through
        /// here.
        /// </summary>
        private bool CloseProject()
        {
            if (Saved)
            {
                track = new MusicTrack();
                TrackFilename = "";
                UpdateTitlebar();
                FillList();
                return true;
            }
            // Reached only with unsaved changes: Yes saves, No discards, Cancel returns false with
            // the track untouched.
            DialogResult result = MessageBox.Show(this, "Track was changed.\r\n\r\nDo you want to save the changes?", "YAAB Composer", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                SaveProject(false);
                // SaveProject reports errors itself and does not throw, so Saved is the only sign
                // of success. Once saved, the track is replaced as above.
                return Saved && CloseProject();
            }
            else if (result == DialogResult.No)
            {
                track = new MusicTrack();
                TrackFilename = "";
                Saved = true;
                UpdateTitlebar();
                FillList();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closing is cancelled when the user backs out of the save prompt or the save fails.
        /// </summary>
        private void frmComposer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!CloseProject())
            {
                e.Cancel = true;
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProject(true);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so unsaved changes are still checked.
            Close();
        }

        private void editEntryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Edits as a double-click does, so the placeholder row adds an entry, Cancel keeps the
            // old entry, and OK renumbers the entries and checks the repeats.
            lvTrack_DoubleClick(sender, e);
        }

        private void txtTrackName_TextChanged(object sender, EventArgs e)
        {
            // FillList sets this text box from track.Name, which fires this handler with the same
            // value, so only a different name marks the track unsaved.
            if (track.Name != txtTrackName.Text) SetUnsaved();
            track.Name = txtTrackName.Text;
        }

        /// <summary>
        /// Also fires when Load applies the stored position, writing the same values back.
        /// </summary>
        private void frmComposer_Move(object sender, EventArgs e)
        {
            YAABStudio.Properties.Settings.Default.frmComposer_X = Location.X;
            YAABStudio.Properties.Settings.Default.frmComposer_Y = Location.Y;
        }

        /// <summary>
        /// Also fires when Load applies the stored size, writing the same values back.
        /// </summary>
        private void frmComposer_Resize(object sender, EventArgs e)
        {
            YAABStudio.Properties.Settings.Default.frmComposer_W = Size.Width;
            YAABStudio.Properties.Settings.Default.frmComposer_H = Size.Height;
        }
    }
}
