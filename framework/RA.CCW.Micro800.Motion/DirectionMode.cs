namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// The directions an axis may move in; None means no direction is chosen.
    /// </summary>
    public enum DirectionMode
    {
        None = 0,
        CW = 1,
        CCW = 2,
        Both = 3,
    }
}
