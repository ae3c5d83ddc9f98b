namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata
{
    /// <summary>
    /// How an HSC plug-in module is used: as the high speed counter of a feedback axis, or by the HSC instructions
    /// of the program.
    /// </summary>
    public enum eMotionHscMode
    {
        HighSpeedCounter = 0,
        Instruction = 1,
    }
}
