/*
 * Lists the authentication kinds; None is -1, so the default value 0 is Windows.
 */
namespace ElleRen.Core.Importing.Data
{
    public enum AuthenticationType
    {
        None = -1,
        Windows,
        SqlServer,
        ServerLogin = SqlServer,
        ServerAuthenticationAccount = SqlServer,
        TrustedConnection = Windows
    }
}
