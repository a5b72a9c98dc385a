namespace ElleRen.Svn
{
    /// <summary>
    /// Contains SVN login credentials
    /// </summary>
    public class SvnCredential
    {
        /// <summary>
        /// Gets or sets the SVN URL
        /// </summary>
        public string SvnUrl { get; set; }

        /// <summary>
        /// Gets or sets the username
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        public string Password { get; set; }
    }
}
