namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// The polarity of the direction output of a PTO axis.
    /// </summary>
    public enum DirectionPolarity
    {
        Positive = 0,
        Negative = 1,
    }
}
