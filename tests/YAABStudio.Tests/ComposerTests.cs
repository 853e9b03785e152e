using System;
using System.IO;
using Xunit;

namespace YAABStudio.Tests
{
    public class ComposerTests
    {
        [Fact]
        public void TrackLoadedBeforeTheFirstShowIsKept()
        {
            string file = Path.GetTempFileName();
            MusicTrack saved = new MusicTrack();
            saved.entries.Add(new MusicTrackEntry());
            saved.SaveXML(file);

            using (frmComposer c = new frmComposer())
            {
                c.track = new MusicTrack();
                c.TrackFilename = file;
                c.track.LoadFromXML(c.TrackFilename);
                c.FillList();
                c.Show();

                Assert.Single(c.track.entries);
            }
            File.Delete(file);
        }

        [Fact]
        public void EntriesClonedFromTheTemplateKeepTheirOwnRepeatFlags()
        {
            MusicTrack track = new MusicTrack();
            MusicTrackEntry template = new MusicTrackEntry();
            for (int i = 0; i < 9; i++)
            {
                MusicTrackEntry entry = (MusicTrackEntry)template.Clone();
                entry.type = i % 2 == 1 && i < 8 ? MusicTrackEntryType.Repeat : MusicTrackEntryType.Note;
                entry.targetId = i - 1;
                track.entries.Add(entry);
                track.GenerateIDs();
                Assert.True(track.RecreateRepeats());
                template = (MusicTrackEntry)entry.Clone();
            }

            Assert.True(track.entries[6].Jumps[0] && track.entries[7].Jumps[0]);
            Assert.DoesNotContain(true, track.entries[8].Jumps);
        }
    }
}
