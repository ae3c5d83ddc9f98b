namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// How an axis stops when it reaches a hard limit: at once (None) or along the emergency stop profile.
    /// </summary>
    public enum HardStop
    {
        None = 0,
        Profile = 1,
    }
}
