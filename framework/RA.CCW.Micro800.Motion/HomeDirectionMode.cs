namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// The direction an axis moves in while it searches for its home position.
    /// </summary>
    public enum HomeDirectionMode
    {
        Positive = 0,
        Negative = 1,
    }
}
