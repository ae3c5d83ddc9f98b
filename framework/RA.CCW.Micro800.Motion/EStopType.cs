namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// How an axis stops on an emergency stop: along a deceleration profile or at once.
    /// </summary>
    public enum EStopType
    {
        DecelerationStop = 0,
        ImmediateStop = 1,
    }
}
