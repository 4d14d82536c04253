namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Register.OptionsAlreadyRegister.IView
{
    /// <summary>
    /// Contract for the options offered to a user who is already registered.
    /// </summary>
    public interface IOptionsAlreadyRegisterView
    {
        void NavigateToSslAlert();
    }
}
