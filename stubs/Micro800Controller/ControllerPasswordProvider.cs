// Stand-in for the controller's password security: keeps the controller password, locks when a wrong one is given.
namespace RA.CCW.Micro800Controller
{
    using ISaGRAF.Acf.Core.Rights;

    /// <summary>
    /// The password of the controller: set, validated and changed as on the device.
    /// </summary>
    public class ControllerPasswordProvider : IAcfPasswordProvider2
    {
        private string password;

        public bool IsPasswordProtected
        {
            get { return !string.IsNullOrEmpty(password); }
        }

        /// <summary>
        /// True while the controller is protected and the last password given did not match.
        /// </summary>
        public bool IsLocked { get; private set; }

        public bool ValidatePassword(string candidate)
        {
            IsLocked = IsPasswordProtected && candidate != password;
            return !IsLocked;
        }

        /// <summary>
        /// Sets the password when none is set (old password null), else changes it when the old one matches.
        /// </summary>
        public bool ChangePassword(string oldPassword, string newPassword)
        {
            if (IsPasswordProtected && oldPassword != password)
            {
                IsLocked = true;
                return false;
            }

            password = string.IsNullOrEmpty(newPassword) ? null : newPassword;
            IsLocked = false;
            return true;
        }
    }
}
