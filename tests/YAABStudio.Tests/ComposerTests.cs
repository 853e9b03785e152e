/*
 * Drives the track composer form through its public members, menus and dialogs, and checks the
 * MusicTrack model it edits. Composer returns a shown form holding a given number of blank entries
 * with IDs generated, and the caller must dispose it. EditEntry selects one list row and clicks
 * the Edit Entry menu item, answering the entry dialog through FormsTests.WhileShown. Temporary
 * files are written with SaveXML and read back with LoadFromXML to check what reached disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace YAABStudio.Tests
{
    public class ComposerTests
    {
        [Fact]
        public void TrackLoadedBeforeTheFirstShowIsKept()
        {
            // GetTempFileName creates an empty file, which SaveXML then overwrites with a
            // one-entry track.
            string file = Path.GetTempFileName();
            MusicTrack saved = new MusicTrack();
            saved.entries.Add(new MusicTrackEntry());
            saved.SaveXML(file);

            using (frmComposer c = new frmComposer())
            {
                // The track is loaded and listed before the form is first shown, so the assertion
                // checks that showing the form keeps that loaded entry.
                c.track = new MusicTrack();
                c.TrackFilename = file;
                c.track.LoadFromXML(c.TrackFilename);
                c.FillList();
                c.Show();

                Assert.Single(c.track.entries);
            }
            File.Delete(file);
        }

        static frmComposer Composer(int notes)
        {
            frmComposer c = new frmComposer();
            c.track = new MusicTrack();
            for (int i = 0; i < notes; i++)
                c.track.entries.Add(new MusicTrackEntry());
            // IDs are generated after all entries are added and before Show, so the list is filled
            // from numbered entries.
            c.track.GenerateIDs();
            c.Show();
            return c;
        }

        static void EditEntry(frmComposer c, int row, Action<Form> answer)
        {
            ListView list = FormsTests.Find<ListView>(c, "lvTrack");
            // Clearing first leaves only the wanted row selected, since the menu item acts on the
            // selection.
            list.SelectedIndices.Clear();
            list.Items[row].Selected = true;
            ToolStripMenuItem menu = (ToolStripMenuItem)FormsTests.Find<MenuStrip>(c, "menuStrip1").Items["entryToolStripMenuItem"];
            // WhileShown returns false if no frmComposerEntry window appeared, which fails the
            // assertion.
            Assert.True(FormsTests.WhileShown("frmComposerEntry", answer, () => menu.DropDownItems["editEntryToolStripMenuItem"].PerformClick()));
        }

        [Fact]
        public void EditEntryMenuEditsAsADoubleClickDoes()
        {
            using (frmComposer c = Composer(2))
            {
                // With two entries, row index 2 must exist for this call not to throw, so the list
                // holds a row past the entries; cancelling its dialog must leave the count at 2.
                EditEntry(c, 2, dialog => dialog.Close());
                Assert.Equal(2, c.track.entries.Count);

                EditEntry(c, 0, dialog =>
                {
                    FormsTests.Find<ComboBox>(dialog, "cmbType").SelectedItem = MusicTrackEntryType.Tempo;
                    FormsTests.Find<Button>(dialog, "btnOK").PerformClick();
                });
                Assert.Equal(MusicTrackEntryType.Tempo, c.track.entries[0].type);
                // After the first entry turns into a Tempo, the second entry's strId is expected
                // to read "0", so IDs are renumbered once the edit is accepted.
                Assert.Equal("0", c.track.entries[1].strId);
            }
        }

        [Fact]
        public void RenamingTheTrackMarksItUnsaved()
        {
            using (frmComposer c = Composer(0))
            {
                // Setting Text raises the box's change event, which must add a trailing "*" to the
                // window title.
                FormsTests.Find<TextBox>(c, "txtTrackName").Text = "tune";
                Assert.EndsWith("*", c.Text);
            }
        }

        [Fact]
        public void NewSavesTheChangedTrackThenStartsAnEmptyOne()
        {
            string file = Path.GetTempFileName();
            using (frmComposer c = Composer(1))
            {
                c.TrackFilename = file;
                // Marking the track unsaved makes New ask whether to save first.
                c.SetUnsaved();
                ToolStripItem tsbNew = FormsTests.Find<ToolStrip>(c, "toolStrip1").Items["tsbNew"];
                Assert.True(FormsTests.WhileShown("MessageBox", box =>
                {
                    // The message box's Yes button is found by its text with any "&" mnemonic
                    // removed.
                    foreach (Control button in box.Controls)
                        if (button.Text.Replace("&", "") == "Yes") ((Button)button).PerformClick();
                }, () => tsbNew.PerformClick()));

                Assert.Empty(c.track.entries);
                Assert.Equal("", c.TrackFilename);
            }
            // The file is read after the form is disposed, to check that answering Yes wrote the
            // one entry before the new track replaced it.
            MusicTrack saved = new MusicTrack();
            saved.LoadFromXML(file);
            File.Delete(file);
            Assert.Single(saved.entries);
        }

        [Fact]
        public void EntriesClonedFromTheTemplateKeepTheirOwnRepeatFlags()
        {
            MusicTrack track = new MusicTrack();
            MusicTrackEntry template = new MusicTrackEntry();
            for (int i = 0; i < 9; i++)
            {
                MusicTrackEntry entry = (MusicTrackEntry)template.Clone();
                // Entries 1, 3, 5 and 7 become Repeat and the rest Note; each targets the entry
                // before it, so entry 0 targets -1.
                entry.type = i % 2 == 1 && i < 8 ? MusicTrackEntryType.Repeat : MusicTrackEntryType.Note;
                entry.targetId = i - 1;
                track.entries.Add(entry);
                track.GenerateIDs();
                // RecreateRepeats must succeed after every addition, not only on the finished
                // track.
                Assert.True(track.RecreateRepeats());
                template = (MusicTrackEntry)entry.Clone();
            }

            // Entries 6 and 7 end with Jumps[0] set, while entry 8, cloned from entry 7, must show
            // none set, so the flags do not carry over through Clone.
            Assert.True(track.entries[6].Jumps[0] && track.entries[7].Jumps[0]);
            Assert.DoesNotContain(true, track.entries[8].Jumps);
        }
    }
}
