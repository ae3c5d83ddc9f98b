namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// The level at which a drive or limit signal of an axis is active.
    /// </summary>
    public enum ActiveLevel
    {
        High = 0,
        Low = 1,
    }
}
