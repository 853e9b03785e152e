/*
 * Keeps an ordered list of track entries, loads and saves it as XML, and turns it into a C
 * initializer marked PROGMEM. GenerateIDs numbers every entry except tempos, and RecreateRepeats
 * finds each repeat's target by comparing targetId with those numbers. GenerateIDs therefore has
 * to run after entries are added, removed or moved, and it calls RecreateRepeats itself at the
 * end. RecreateRepeats marks, in each entry's Jumps array, which level of repeat spans that entry,
 * and ValidateRepeat reads level 2 of those marks. Neither CacheID nor Jumps is saved; loading
 * rebuilds both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

namespace YAABStudio
{
    class MusicTrack
    {
        public String Name;
        public List<MusicTrackEntry> entries;

        public MusicTrack()
        {
            entries = new List<MusicTrackEntry> ();
            Name = "Track";
        }
        
        public void LoadFromXML(String filename)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.Load(filename);

            // SelectSingleNode returns null when the root is not MusicTrack, and a missing name
            // attribute gives a null indexer result. Either case ends in the catch, and the file
            // name without its extension becomes the name.
            try
            {
                Name = XmlDoc.SelectSingleNode("MusicTrack").Attributes["name"].InnerText;
            }
            catch (Exception)
            {
                Name = Path.GetFileNameWithoutExtension(filename);
            }

            // New entries are added after any already in the list. An entry that fails in ReadXML
            // throws and leaves the earlier entries of this file in place.
            foreach (XmlNode node in XmlDoc.SelectNodes("MusicTrack/Entry"))
            {
                MusicTrackEntry e = new MusicTrackEntry();

                e.ReadXML(node);

                entries.Add(e);
            }

            GenerateIDs();
        }

        /// <summary>
        /// Example: Tempo, Note, Repeat, Tempo, Note get 0, 0, 1, 0, 2. A tempo's 0 never matches a
        /// target, because RecreateRepeats skips tempo entries when comparing.
        /// </summary>
        public void GenerateIDs()
        {
            int i = 0;

            foreach (MusicTrackEntry entry in entries)
            {
                if (entry.type != MusicTrackEntryType.Tempo)
                {
                    entry.CacheID = i++;
                }
                else
                {
                    entry.CacheID = 0;
                }

                for (int x = 0; x < entry.Jumps.Length; x++)
                {
                    entry.Jumps[x] = false;
                }
            }

            RecreateRepeats();
        }

        /// <summary>
        /// Both arguments are list indexes, not CacheIDs. A target after the start is rejected, and
        /// so is a span in which an entry from startId down to just above targetId already carries
        /// a level-2 mark. For startId 5 and targetId 2 it checks entries 5, 4 and 3; for equal
        /// values it checks none and returns true. An index outside the list throws.
        /// </summary>
        public bool ValidateRepeat(int startId , int targetId)
        {
            if (targetId > startId)
            {
                return false;
            }

            for (int i = startId; i != targetId; i--)
            {
                if (entries[i].Jumps[2]) return false;
            }

            return true;
        }

        public bool RecreateRepeats()
        {
            bool bWasError = false;

            for (int i = 0; i < entries.Count; i++)
            {
                for (int x = 0; x < entries[i].Jumps.Length; x++)
                {
                    entries[i].Jumps[x] = false;
                }
            }

            for (int i = 0; i < entries.Count; i++)
            {
                try
                {
                    if (entries[i].type == MusicTrackEntryType.Repeat)
                    {
                        int ind = 0;
                        int p = i;

                        //find an un-used index/level for this jump
                        do
                        {
                            // A mark at this level on an entry of the span, the target included,
                            // sends the search to the next level. The search then restarts just
                            // below the repeat, because the p-- after the reset runs at once.
                            // Levels 3 and 4 are still used but flag an error. At level 5 the
                            // array index throws, and the catch below leaves this repeat unmarked.
                            if (entries[p].Jumps[ind])
                            {
                                ind ++;
                                if (ind>=3)
                                {
                                    bWasError = true;
                                }
                                p = i;
                            }
                            else if (entries[p].type != MusicTrackEntryType.Tempo && entries[p].CacheID == entries[i].targetId)
                            {
                                break ;
                            }

                            // If no earlier non-tempo entry has the target number, p drops below 0
                            // and the list indexer throws. A forward or dangling target therefore
                            // leaves the repeat unmarked, and this path does not set the error
                            // flag.
                            p--;
                        } while (true);

                        p = i;

                        // Example: Tempo, a note numbered 0, a note numbered 1, then two repeats
                        // to 0 at indexes 3 and 4. The first repeat marks level 0 on indexes 3, 2
                        // and 1. The second finds index 3 taken at level 0, so it marks level 1 on
                        // indexes 4 down to 1.
                        do
                        {
                            entries[p].Jumps[ind] = true;
                            if (entries[p].type !=MusicTrackEntryType.Tempo && entries[p].CacheID == entries[i].targetId)
                            {
                                break;
                            }

                            p--;
                        } while (true);
                    }
                }
                catch (Exception)
                {
                }
            }

            return !bWasError;
        }

        public void SaveXML(String filename)
        {
            XmlDocument XmlDoc = new XmlDocument();

            XmlNode root = XmlDoc.CreateElement("MusicTrack");

            XmlAttribute att = XmlDoc.CreateAttribute("name");
            att.InnerText = this.Name;

            root.Attributes.Append(att);

            foreach (MusicTrackEntry entry in entries)
            {
                root.AppendChild(entry.GetXML(XmlDoc));
            }

            XmlDoc.AppendChild(root);

            XmlDoc.Save(filename);
        }

        public String ExportCode()
        {
            MemoryStream m = new MemoryStream();
            StreamWriter sr = new StreamWriter(m);

            TempoTableEntry currentTempo = null;

            sr.WriteLine("const union _musicTrack PROGMEM " + Name + "[] = {");

            // Tempo entries write no row, just as GenerateIDs gives them no number of their own.
            // Once GenerateIDs has run, in a track of notes, repeats and tempos, a repeat's
            // targetId equals the index of its target's row in this array.
            foreach (MusicTrackEntry entry in entries)
            {
                switch(entry.type)
                {
                    case MusicTrackEntryType.Note:
                        int duration = 0;

                        int duration_orig = 0;

                        if (currentTempo == null )
                        {
                            throw new Exception("Must define a tempo before playing a note");
                        }

                        // Both durations are truncated to int. With count 1.5 and a sixteenth
                        // field of 15, this line gives (int)(1.5 × 60) = 90.
                        duration = (int)(entry.count * (currentTempo.sixteenth * 4));

                        switch (entry.effect)
                        {
                            case MusicTrackEntryEffect.Legato:
                                duration_orig = currentTempo.legato;
                                break;
                            case MusicTrackEntryEffect.Tenuto:
                                duration_orig = currentTempo.tenuto;
                                break;
                            case MusicTrackEntryEffect.Normal:
                                duration_orig = currentTempo.normal;
                                break;
                            case MusicTrackEntryEffect.Staccato:
                                duration_orig = currentTempo.staccato;
                                break;
                            case MusicTrackEntryEffect.Rest:
                                duration_orig = currentTempo.rest;
                                break;
                        }

                        duration_orig = (int)(entry.count * (duration_orig*4));

                        sr.WriteLine("\t{\t.note\t=\t{\t"
                            + "MUSIC_TRACK_TYPE_NOTE,\t"
                            + entry.note.define + ",\t"
                            + duration.ToString()+ ",\t"
                            + duration_orig.ToString()+"\t}\t},");
                        break;

                    case MusicTrackEntryType.Repeat:
                        // An infinite repeat writes 255 in the amount position. Otherwise count is
                        // written, and a whole-valued count prints without a fraction.
                        if(entry.infiniteRepeat)
                        {
                            sr.WriteLine("\t{\t.jump\t=\t{\t"
                                + "MUSIC_TRACK_TYPE_JUMP,\t"
                                + "255,\t" 
                                + entry.targetId.ToString()+ "\t}\t},");
                        }
                        else
                        {
                            sr.WriteLine("\t{\t.jump\t=\t{\t"
                                + "MUSIC_TRACK_TYPE_JUMP,\t"
                                + entry.count.ToString() + ",\t" 
                                + entry.targetId.ToString()+ "\t}\t},");
                        }
                        break;

                    case MusicTrackEntryType.Tempo:
                        currentTempo = entry.tempo;
                        break;
                }
            }
            
            sr.WriteLine("\t{\t.end\t=\t{\t"
                + "MUSIC_TRACK_TYPE_END,\t"
                + "0,\t"
                + "0\t}\t},");

            sr.WriteLine("};");

            // The writer buffers its output, so it is flushed before the stream is rewound and
            // read back.
            sr.Flush();

            m.Seek(0, SeekOrigin.Begin);

            StreamReader r = new StreamReader(m);

            return r.ReadToEnd();

        }
    }
}
