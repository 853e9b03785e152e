namespace YAABStudio
{
    /// <summary>
    /// One note: the C define written on export, the display name and the frequency in Hz.
    /// </summary>
    public class MusicTablesNoteEntry
    {
        public string define;
        public string note;
        public double frequency;

        public MusicTablesNoteEntry(string define, string note, double frequency)
        {
            this.define = define;
            this.note = note;
            this.frequency = frequency;
        }

        /// <summary>
        /// The note name, as saved in track files and looked up again on load.
        /// </summary>
        public override string ToString()
        {
            return note;
        }
    }
}
