/*
 * Tests the MusicTrack model: saving to XML and loading back, reading numbers regardless of
 * culture, the spacing of MusicTables.Notes, and export as C source. Each test gets its own
 * temporary file, deleted in Dispose. Entry builds a blank entry of a given type.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace YAABStudio.Tests
{
    public class MusicTrackTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the file now, once per test instance.
        /// </summary>
        string file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(file);
        }

        static MusicTrackEntry Entry(MusicTrackEntryType type)
        {
            MusicTrackEntry entry = new MusicTrackEntry();
            entry.type = type;
            return entry;
        }

        [Fact]
        public void TrackIsSavedLoadedAndExported()
        {
            MusicTrack track = new MusicTrack();
            track.Name = "song";
            MusicTrackEntry tempo = Entry(MusicTrackEntryType.Tempo);
            tempo.tempo = MusicTables.TempoTable[7];
            MusicTrackEntry note = Entry(MusicTrackEntryType.Note);
            note.note = MusicTables.Notes[39];
            note.count = 1.5;
            note.effect = MusicTrackEntryEffect.Staccato;
            MusicTrackEntry repeat = Entry(MusicTrackEntryType.Repeat);
            repeat.count = 3;
            track.entries.AddRange(new[] { tempo, note, repeat });
            track.SaveXML(file);

            MusicTrack loaded = new MusicTrack();
            loaded.LoadFromXML(file);

            Assert.Equal("song", loaded.Name);
            // Loading must give back the same table objects, not equal copies, so entries point
            // into MusicTables.
            Assert.Same(MusicTables.TempoTable[7], loaded.entries[0].tempo);
            Assert.Same(MusicTables.Notes[39], loaded.entries[1].note);
            Assert.Equal(MusicTrackEntryEffect.Staccato, loaded.entries[1].effect);
            Assert.Equal(3, loaded.entries[2].count);
            // The tempo entry gives no row of its own, the note becomes a note row using the
            // tempo, the repeat becomes a jump row with count 3, and an end row is added after the
            // last entry.
            Assert.Equal("const union _musicTrack PROGMEM song[] = {" + Environment.NewLine
                + "\t{\t.note\t=\t{\tMUSIC_TRACK_TYPE_NOTE,\tMUSIC_NOTE_4A,\t48,\t12\t}\t}," + Environment.NewLine
                + "\t{\t.jump\t=\t{\tMUSIC_TRACK_TYPE_JUMP,\t3,\t0\t}\t}," + Environment.NewLine
                + "\t{\t.end\t=\t{\tMUSIC_TRACK_TYPE_END,\t0,\t0\t}\t}," + Environment.NewLine
                + "};" + Environment.NewLine, loaded.ExportCode());
        }

        [Fact]
        public void TrackSavedInOneCultureLoadsInAnother()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // German formatting writes 1.5 as "1,5", so the file is saved where a decimal
                // comma would appear if numbers followed the culture.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                MusicTrack track = new MusicTrack();
                MusicTrackEntry tempo = Entry(MusicTrackEntryType.Tempo);
                tempo.tempo = MusicTables.TempoTable[7];
                MusicTrackEntry note = Entry(MusicTrackEntryType.Note);
                note.count = 1.5;
                track.entries.AddRange(new[] { tempo, note });
                track.SaveXML(file);

                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                // Pass 0 loads the file just saved; pass 1 loads a hand-written file with decimal
                // commas, which must still give TempoTable[7] and a count of 1.5.
                for (int pass = 0; pass < 2; pass++)
                {
                    MusicTrack loaded = new MusicTrack();
                    loaded.LoadFromXML(file);
                    Assert.Same(MusicTables.TempoTable[7], loaded.entries[0].tempo);
                    Assert.Equal(1.5, loaded.entries[1].count);

                    // A file saved before, with the decimal comma.
                    File.WriteAllText(file, "<MusicTrack><Entry><Type>Tempo</Type><Tempo>96,15384615</Tempo></Entry>"
                        + "<Entry><Type>Note</Type><Note>C8</Note><Count>1,5</Count><Effect>Legato</Effect></Entry></MusicTrack>");
                }
            }
            finally
            {
                // CurrentCulture belongs to the thread, so it is put back for the tests that run
                // after this one.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EachNoteIsASemitoneBelowTheOneBeforeIt()
        {
            for (int i = 1; i < MusicTables.Notes.Length; i++)
            {
                // Notes run from high to low, so each ratio of neighbours must lie near the
                // twelfth root of two, about 1.0595.
                double ratio = MusicTables.Notes[i - 1].frequency / MusicTables.Notes[i].frequency;
                Assert.InRange(ratio, 1.058, 1.0615);
            }
        }

        [Fact]
        public void NoteBeforeTempoIsNotExported()
        {
            MusicTrack track = new MusicTrack();
            track.entries.Add(Entry(MusicTrackEntryType.Note));
            // A note with no tempo before it cannot be exported, and Assert.Throws requires the
            // exact Exception type.
            Assert.Throws<Exception>(() => track.ExportCode());
        }
    }
}
