namespace ElleRen.Core.Client
{
    /// <summary>Login and password with which a <see cref="GarreTixClient"/> logs in to the team server.</summary>
    public class Credentials
    {
        public Credentials(string login, string password)
        {
            Login = login;
            Password = password;
        }

        public string Login { get; }
        public string Password { get; }
    }
}
