namespace RA.CCW.Logger
{
    using System;
    using System.Diagnostics;
    using System.Globalization;

    /// <summary>
    /// Writes the log entries of one class to the trace listeners, prefixed with the level and the class name.
    /// </summary>
    public class CCWLogger
    {
        private readonly string name;

        private CCWLogger(string name)
        {
            this.name = name;
        }

        public static CCWLogger GetLogger(Type type)
        {
            return new CCWLogger(type == null ? string.Empty : type.FullName);
        }

        /// <summary>
        /// Logs a message as it is (a message with no arguments is not a format string).
        /// </summary>
        public void ErrorFormat(string message)
        {
            Write("ERROR", message);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            Write("ERROR", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public void DebugFormat(string format, params object[] args)
        {
            Write("DEBUG", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        private void Write(string level, string message)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:O} {1} {2} - {3}", DateTime.Now, level, name, message));
        }
    }
}
