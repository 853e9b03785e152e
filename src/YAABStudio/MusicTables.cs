/*
 * Holds the fixed lookup tables that track entries refer to: a note list, a tempo list and a list
 * of lengths. A new MusicTrackEntry takes the first row of Notes and of TempoTable as its
 * defaults. ReadXML turns saved text back into a row by scanning these arrays, so a loaded entry
 * holds a reference to the table row itself. MusicTrack.ExportCode reads a note's define and a
 * tempo's duration fields from these rows when it writes the code table.
 */
namespace YAABStudio
{
    public class MusicTables
    {
        /// <summary>
        /// Ordered from highest to lowest pitch: C8 first, then each semitone down to A0, 88 rows
        /// in all. Index 0 is the default note of a new MusicTrackEntry, so reordering the rows
        /// changes that default. The third value doubles with each octave, as in A3 220.00, A4
        /// 440.00 and A5 880.00. ReadXML finds a note by scanning the whole array and keeping the
        /// last match. If two rows had the same note field, the earlier one could never be loaded
        /// from a saved file.
        /// </summary>
        public static MusicTablesNoteEntry[] Notes = new MusicTablesNoteEntry[] { 
             new MusicTablesNoteEntry("MUSIC_NOTE_8C","C8",4186.01),
             new MusicTablesNoteEntry("MUSIC_NOTE_7B","B7",3951.07),
             new MusicTablesNoteEntry("MUSIC_NOTE_7AIS","A#7/Bb7",3729.31),
             new MusicTablesNoteEntry("MUSIC_NOTE_7A","A7",3520.00),
             new MusicTablesNoteEntry("MUSIC_NOTE_7GIS","G#7/Ab7",3322.44),
             new MusicTablesNoteEntry("MUSIC_NOTE_7G","G7",3135.96),
             new MusicTablesNoteEntry("MUSIC_NOTE_7FIS","F#7/Gb7",2959.96),
             new MusicTablesNoteEntry("MUSIC_NOTE_7F","F7",2793.83),
             new MusicTablesNoteEntry("MUSIC_NOTE_7E","E7",2637.02),
             new MusicTablesNoteEntry("MUSIC_NOTE_7DIS","D#7/Eb7",2489.02),
             new MusicTablesNoteEntry("MUSIC_NOTE_7D","D7",2349.32),
             new MusicTablesNoteEntry("MUSIC_NOTE_7CIS","C#7/Db7",2217.46),
             new MusicTablesNoteEntry("MUSIC_NOTE_7C","C7",2093.00),
             new MusicTablesNoteEntry("MUSIC_NOTE_6B","B6",1975.53),
             new MusicTablesNoteEntry("MUSIC_NOTE_6AIS","A#6/Bb6",1864.66),
             new MusicTablesNoteEntry("MUSIC_NOTE_6A","A6",1760.00),
             new MusicTablesNoteEntry("MUSIC_NOTE_6GIS","G#6/Ab6",1661.22),
             new MusicTablesNoteEntry("MUSIC_NOTE_6G","G6",1567.98),
             new MusicTablesNoteEntry("MUSIC_NOTE_6FIS","F#6/Gb6",1479.98 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_6F","F6",1396.91),
             new MusicTablesNoteEntry("MUSIC_NOTE_6E","E6",1318.51 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_6DIS","D#6/Eb6",1244.51),
             new MusicTablesNoteEntry("MUSIC_NOTE_6D","D6", 1174.66),
             new MusicTablesNoteEntry("MUSIC_NOTE_6CIS","C#6/Db6",1108.73),
             new MusicTablesNoteEntry("MUSIC_NOTE_6C","C6",1046.50),
             new MusicTablesNoteEntry("MUSIC_NOTE_5B","B5", 987.767),
             new MusicTablesNoteEntry("MUSIC_NOTE_5AIS","A#5/Bb5",932.328),
             new MusicTablesNoteEntry("MUSIC_NOTE_5A","A5",880.00),
             new MusicTablesNoteEntry("MUSIC_NOTE_5GIS","G#5/Ab5", 830.609),
             new MusicTablesNoteEntry("MUSIC_NOTE_5G","G5",783.991),
             new MusicTablesNoteEntry("MUSIC_NOTE_5FIS","F#5/Gb5",739.989 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_5F","F5",698.456),
             new MusicTablesNoteEntry("MUSIC_NOTE_5E","E5",659.255),
             new MusicTablesNoteEntry("MUSIC_NOTE_5DIS","D#5/Eb5",622.254 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_5D","D5",587.330),
             new MusicTablesNoteEntry("MUSIC_NOTE_5CIS","C#5/Db5",  554.362),
             new MusicTablesNoteEntry("MUSIC_NOTE_5C","C5", 523.251),
             new MusicTablesNoteEntry("MUSIC_NOTE_4B","B4",493.883),
             new MusicTablesNoteEntry("MUSIC_NOTE_4AIS","A#4/Bb4", 466.164),
             new MusicTablesNoteEntry("MUSIC_NOTE_4A","A4",440.00),
             new MusicTablesNoteEntry("MUSIC_NOTE_4GIS","G#4/Ab4",415.305),
             new MusicTablesNoteEntry("MUSIC_NOTE_4G","G4",391.995 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_4FIS","F#4/Gb4", 369.994),
             new MusicTablesNoteEntry("MUSIC_NOTE_4F","F4",349.228 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_4E","E4",329.628 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_4DIS","D#4/Eb4",311.127 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_4D","D4",293.665),
             new MusicTablesNoteEntry("MUSIC_NOTE_4CIS","C#4/Db4", 277.183 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_4C","C4", 261.626 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3B","B3",246.942 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3AIS","A#3/Bb3",233.082 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3A","A3", 220.00),
             new MusicTablesNoteEntry("MUSIC_NOTE_3GIS","G#3/Ab3",207.652 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3G","G3",195.998 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3FIS","F#3/Gb3",184.997),
             new MusicTablesNoteEntry("MUSIC_NOTE_3F","F3", 174.614 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3E","E3",164.814 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3DIS","D#3/Eb3",155.563 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3D","D3",146.832 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3CIS","C#3/Db3",138.591 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_3C","C3", 130.813 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_2B","B2",123.471 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_2AIS","A#2/Bb2", 116.541),
             new MusicTablesNoteEntry("MUSIC_NOTE_2A","A2",110.00),
             new MusicTablesNoteEntry("MUSIC_NOTE_2GIS","G#2/Ab2", 103.826 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_2G","G2",97.9989),
             new MusicTablesNoteEntry("MUSIC_NOTE_2FIS","F#2/Gb2",92.4986 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_2F","F2", 87.3071 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_2E","E2", 82.4069),
             new MusicTablesNoteEntry("MUSIC_NOTE_2DIS","D#2/Eb2",  77.7817),
             new MusicTablesNoteEntry("MUSIC_NOTE_2D","D2",73.4162 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_2CIS","C#2/Db2", 69.2957 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_2C","C2",  65.4064),
             new MusicTablesNoteEntry("MUSIC_NOTE_1B","B1", 61.7354),
             new MusicTablesNoteEntry("MUSIC_NOTE_1AIS","A#1/Bb1", 58.2705 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_1A","A1",  55.0000),
             new MusicTablesNoteEntry("MUSIC_NOTE_1GIS","G#1/Ab1",  51.9131),
             new MusicTablesNoteEntry("MUSIC_NOTE_1G","G1",48.9994 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_1FIS","F#1/Gb1", 46.2493),
             new MusicTablesNoteEntry("MUSIC_NOTE_1F","F1", 43.6535),
             new MusicTablesNoteEntry("MUSIC_NOTE_1E","E1", 41.2034 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_1DIS","D#1/Eb1",  38.8909 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_1D","D1", 36.7081 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_1CIS","C#1/Db1",  34.6478 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_1C","C1",  32.7032 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_0B","B0",30.8677 ),
             new MusicTablesNoteEntry("MUSIC_NOTE_0AIS","A#0/Bb0",  29.1352),
             new MusicTablesNoteEntry("MUSIC_NOTE_0A","A0",  27.5000)
        };

        /// <summary>
        /// The first number falls from 15 to 4 down the rows while the second rises, and row 0 is
        /// the default tempo of a new entry. In every row the first and third numbers are equal and
        /// the last is 0. The third to seventh numbers never increase within a row. The second
        /// number times the first stays about 769.23, for example 15 × 51.28205128 and 4 ×
        /// 192.3076923. ReadXML matches a saved tempo by the invariant-culture text of the row's
        /// tempo field, so that text has to stay unique across rows.
        /// </summary>
        public static TempoTableEntry[] TempoTable = new TempoTableEntry[] { 
            new TempoTableEntry(15 , 51.28205128 , 15 , 14 , 13 , 4 , 0),
            new TempoTableEntry(14 , 54.94505495 , 14 , 13 , 12 , 4 , 0),
            new TempoTableEntry(13 , 59.17159763 , 13 , 12 , 11 , 3 , 0),
            new TempoTableEntry(12 , 64.1025641  , 12 , 11 , 10 , 3 , 0),
            new TempoTableEntry(11 , 69.93006993 , 11 , 10 , 9 , 3 , 0),
            new TempoTableEntry(10 , 76.92307692 , 10 , 9  , 8 , 3 , 0),
            new TempoTableEntry(9  , 85.47008547 , 9  , 8  , 8 , 3 , 0),
            new TempoTableEntry(8  , 96.15384615 , 8  , 7  , 7 , 2 , 0),
            new TempoTableEntry(7  , 109.8901099 , 7  , 6  , 6 , 2 , 0),
            new TempoTableEntry(6  , 128.2051282 , 6  , 5  , 5 , 2 , 0),
            new TempoTableEntry(5  , 153.8461538 , 5  , 4  , 4 , 1 , 0),
            new TempoTableEntry(4  , 192.3076923 , 4  , 3  , 3 , 1 , 0)
        };

        /// <summary>
        /// Eight lengths in descending order from 4.0 to 0.25. Beside the powers of two 4, 2, 1,
        /// 0.5 and 0.25 sit 3, 1.5 and 0.75, each one and a half times the next power of two below
        /// it. ExportCode multiplies a note's count by four times the tempo's sixteenth field.
        /// Taken as a count, 0.25 therefore yields one sixteenth value and 1.5 yields six.
        /// </summary>
        public static double[] Lengths = new double [] { 4.0 , 3.0 , 2.0 , 1.5 , 1.0 , 0.75 , 0.5 , 0.25 };
    }
}
