namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// The rules that the motion pages check their values against; they follow the motion metadata of the current project.
    /// </summary>
    public static class MotionValidators
    {
        /// <summary>
        /// The motion metadata the rules use; null until a motion page has been opened.
        /// </summary>
        public static MotionTDB MotionTDB { get; private set; }

        /// <summary>
        /// Points the rules at the motion metadata of the current project.
        /// </summary>
        public static void SetMotionTDB(MotionTDB motionTDB)
        {
            MotionTDB = motionTDB;
        }
    }
}
