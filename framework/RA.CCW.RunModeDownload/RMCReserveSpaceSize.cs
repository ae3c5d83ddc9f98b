namespace RA.CCW.RunModeDownload
{
    /// <summary>
    /// The choices for the memory that is kept free for run mode changes.
    /// </summary>
    public enum RMCReserveSpaceSize
    {
        Small = 0,
        Medium = 1,
        Large = 2,
    }
}
