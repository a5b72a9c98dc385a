/*
 * Error processing choices: continue, valued one, or exit the application, valued two.
 */
namespace ElleRen.ErrorHandling
{
    public enum ErrorProcessingType
    {
        Continue = 1,
        ExitApplication = 2
    }
}
