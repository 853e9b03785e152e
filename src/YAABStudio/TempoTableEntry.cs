using System;

namespace YAABStudio
{
    /// <summary>
    /// One tempo: the length of a sixteenth, the tempo in BPM and the sounding length of each
    /// effect.
    /// </summary>
    public class TempoTableEntry : IFormattable
    {
        public int sixteenth;
        public double tempo;
        public int legato;
        public int tenuto;
        public int normal;
        public int staccato;
        public int rest;

        public TempoTableEntry(int sixteenth, double tempo, int legato, int tenuto, int normal, int staccato, int rest)
        {
            this.sixteenth = sixteenth;
            this.tempo = tempo;
            this.legato = legato;
            this.tenuto = tenuto;
            this.normal = normal;
            this.staccato = staccato;
            this.rest = rest;
        }

        /// <summary>
        /// The BPM, as the tempo list shows it.
        /// </summary>
        public override string ToString()
        {
            return tempo.ToString();
        }

        /// <summary>
        /// Formats the BPM, so "{0:0}" shows it without decimals.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return tempo.ToString(format, formatProvider);
        }
    }
}
