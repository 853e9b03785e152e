namespace YAABStudio
{
    public enum MusicTrackEntryType
    {
        Note,
        Repeat,
        Tempo
    }

    public enum MusicTrackEntryEffect
    {
        Legato,
        Tenuto,
        Normal,
        Staccato,
        Rest
    }

    /// <summary>
    /// SaveMakefile compares with >=, so the revisions stay in this order.
    /// </summary>
    public enum _YAABRevision
    {
        YAABRev0,
        YAABRev1,
        YAABRev2
    }

    /// <summary>
    /// Each name is written after "-" as a gcc optimization flag.
    /// </summary>
    public enum _WinAVROptimizer
    {
        O0,
        O1,
        O2,
        O3,
        Os
    }

    public enum _PrintfLevel
    {
        Minimum,
        Normal,
        Float
    }
}
