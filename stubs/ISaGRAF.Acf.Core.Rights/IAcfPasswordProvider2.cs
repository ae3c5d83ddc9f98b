// Stand-in for the ISaGRAF engine's controller password service: protection state, validation and change of the password.
namespace ISaGRAF.Acf.Core.Rights
{
    /// <summary>
    /// The controller password service.
    /// </summary>
    public interface IAcfPasswordProvider2
    {
        bool IsPasswordProtected { get; }

        bool IsLocked { get; }

        bool ValidatePassword(string password);

        bool ChangePassword(string oldPassword, string newPassword);
    }
}
