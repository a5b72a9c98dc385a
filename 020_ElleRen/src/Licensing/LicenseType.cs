/*
 * License types. Unknown is zero, commercial editions are one to three, and non-commercial
 * editions are the same numbers plus ten.
 */
namespace ElleRen.Licensing
{
    public enum LicenseType
    {
        Unknown = 0, 
        
        Standard = 1,
        Professional = 2,
        Ultimate = 3,

        StandardNonCommercial = 11,
        ProfessionalNonCommercial = 12,
        UltimateNonCommercial = 13
    }
}
