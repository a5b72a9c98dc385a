/*
 * After an error, either continue or exit the application; numbered from 1.
 */
namespace ElleRen.ErrorHandling;

public enum ErrorProcessingType
{
    Continue = 1,
    ExitApplication = 2
}
