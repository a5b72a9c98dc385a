namespace ElleRen.Core.Licensing
{
    /// <summary>
    /// Unknown is 0, so the standard editions run from 1 to 4.
    /// </summary>
    public enum LicenseType
    {
        Unknown,
        Standard,
        Professional,
        Ultimate,
        Premium,

        /// <summary>
        /// Each non-commercial value is its edition plus 10, for example Standard 1 becomes 11.
        /// </summary>
        StandardNonCommercial = 11,
        ProfessionalNonCommercial = 12,
        UltimateNonCommercial = 13,
        PremiumNonCommercial = 14,

        /// <summary>
        /// Custom and Server stand apart at 100 and 200.
        /// </summary>
        Custom = 100,
        Server = 200,

        /// <summary>
        /// What the team server's floating licences and their files name: None asks for any type,
        /// Reader and Demo are not counted as floating licences.
        /// </summary>
        None = 300,
        Reader = 301,
        Demo = 302,
        Synchro = 303,
        ArchitectReportingServices = 304,
        ArchitectAnalysisServices = 305,
        ElrozaServer = 306,
        // the subscription licence kinds a licence file names
        CommunityPerpetual = 307,
        CommunityPerpetualNetHalo = 308,
        CompanyAnnual = 309,
        CompanyPerpetual = 310,
        Unlimited = 311,
        StudentCommunityPerpetual = 312,
        StudentCommunityPerpetualNetHalo = 313,
        StudentCompanyAnnual = 314,
        StudentCompanyPerpetual = 315
    }
}
