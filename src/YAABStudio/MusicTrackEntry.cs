/*
 * Holds one entry of a music track, whose type decides which of its fields matter, and converts it
 * to and from XML. GetXML writes only the fields of the entry's type, and ReadXML reads them back.
 * ReadXML turns note and tempo text into references to rows of MusicTables. CacheID and Jumps are
 * working state that MusicTrack fills through GenerateIDs and RecreateRepeats, and they are never
 * saved.
 */
using System;
using System.Globalization;
using System.Xml;

namespace YAABStudio
{
    public class MusicTrackEntry : ICloneable 
    {
        public String strId
        {
            get
            {
                if(type!=MusicTrackEntryType.Tempo)
                {
                    return CacheID.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        public MusicTrackEntryType type = MusicTrackEntryType.Note;

        public MusicTrackEntryEffect effect = MusicTrackEntryEffect.Legato;

        public int entry = 0;

        /// <summary>
        /// For repeats, the CacheID of the entry to jump back to.
        /// </summary>
        public int targetId = 0;

        /// <summary>
        /// A note's length for notes and the repeat amount for repeats.
        /// </summary>
        public double count = 6;

        public TempoTableEntry tempo = MusicTables.TempoTable[0];

        public MusicTablesNoteEntry note = MusicTables.Notes[0];

        public bool infiniteRepeat = false;

        /// <summary>
        /// Five levels of repeat marks, filled by MusicTrack.RecreateRepeats.
        /// </summary>
        internal bool[] Jumps;

        internal int CacheID = 0;

        public MusicTrackEntry()
        {
            Jumps = new bool[5];
        }

        public XmlNode GetXML(XmlDocument d)
        {
            XmlNode n = d.CreateElement("Entry");

            XmlNode n2 = d.CreateElement("Type");
            n2.InnerText = type.ToString();
            n.AppendChild(n2);

            switch (type)
            {
                case MusicTrackEntryType.Note:
                    n2 = d.CreateElement("Note");
                    n2.InnerText = note.ToString();
                    n.AppendChild(n2);

                    n2 = d.CreateElement("Count");
                    // Written with a decimal point in every culture, so files move between them.
                    n2.InnerText = count.ToString(CultureInfo.InvariantCulture);
                    n.AppendChild(n2);

                    n2 = d.CreateElement("Effect");
                    n2.InnerText = effect.ToString();
                    n.AppendChild(n2);
                    break;


                case MusicTrackEntryType.Repeat:
                    n2 = d.CreateElement("Amount");
                    // Amount is written in the current culture, but ReadXML parses it as an
                    // integer, so it must be written without a fraction.
                    n2.InnerText = count.ToString();
                    n.AppendChild(n2);

                    n2 = d.CreateElement("Infinite");
                    n2.InnerText = infiniteRepeat.ToString();
                    n.AppendChild(n2);

                    // The target is stored in an element also named Entry, inside the outer Entry.
                    // LoadFromXML selects only MusicTrack/Entry, so the inner element is not taken
                    // for an entry.
                    n2 = d.CreateElement("Entry");
                    n2.InnerText = targetId.ToString();
                    n.AppendChild(n2);
                    break;

                case MusicTrackEntryType.Tempo:
                    n2 = d.CreateElement("Tempo");
                    n2.InnerText = tempo.tempo.ToString(CultureInfo.InvariantCulture);
                    n.AppendChild(n2);
                    break;
            }

            return n;
        }

        public void ReadXML(XmlNode n)
        {
            // Enum.Parse throws on an unknown type name. A missing child element makes
            // SelectSingleNode return null, so that case also ends in an exception.
            type = (MusicTrackEntryType)Enum.Parse(typeof(MusicTrackEntryType), n.SelectSingleNode("Type").InnerText);

            switch (type)
            {
                case MusicTrackEntryType.Note:
                    note = null;

                    // The scan runs over the whole table and keeps the last row whose note field
                    // equals the saved text; no match throws below.
                    for( int i= 0 ; i<MusicTables.Notes.Length;i++)
                    {
                        if(MusicTables.Notes[i].note == n.SelectSingleNode("Note").InnerText)
                        {
                            note = MusicTables.Notes[i];
                        }
                    }

                    if (note == null) throw new Exception("Note lookup failed: " + n.SelectSingleNode("Note").InnerText);

                    // Files saved with a culture's decimal comma are read as well.
                    count = double.Parse(n.SelectSingleNode("Count").InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
                    effect = (MusicTrackEntryEffect)Enum.Parse(typeof(MusicTrackEntryEffect), n.SelectSingleNode("Effect").InnerText);
                    break;

                case MusicTrackEntryType.Repeat:
                    count = int.Parse(n.SelectSingleNode("Amount").InnerText);
                    targetId = int.Parse(n.SelectSingleNode("Entry").InnerText);
                    infiniteRepeat = bool.Parse(n.SelectSingleNode("Infinite").InnerText);
                    break;

                case MusicTrackEntryType.Tempo:
                    // Unlike a note, a tempo with no matching row stays null instead of throwing,
                    // and ExportCode then rejects the next note. A comma in the saved text is
                    // turned into a point, so "1,5" compares as "1.5".
                    tempo = null;
                    for (int i = 0; i < MusicTables.TempoTable.Length; i++)
                    {
                        if (MusicTables.TempoTable[i].tempo.ToString(CultureInfo.InvariantCulture) == n.SelectSingleNode("Tempo").InnerText.Replace(',', '.'))
                        {
                            tempo = MusicTables.TempoTable[i];
                        }
                    }
                    break;

            }
        }

        #region IClonable Members

        /// <summary>
        /// The clone gets its own Jumps array and shares only the table entries with the original.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies CacheID and targetId as well. A clone placed in a list keeps
            // its old number until GenerateIDs runs.
            MusicTrackEntry o = (MusicTrackEntry)MemberwiseClone();
            o.Jumps = (bool[])Jumps.Clone();
            return o;
        }

        #endregion
    }
}
