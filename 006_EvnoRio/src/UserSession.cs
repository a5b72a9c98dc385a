namespace EvnoRio
{
    using System;
    using EvnoRio.Repository;

    /// <summary>
    /// User session
    /// </summary>
    public class UserSession
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserSession"/> class.
        /// </summary>
        /// <param name="token">Token</param>
        public UserSession(string token)
        {
            this.Token = token;
            this.CreationDate = DateTime.Now;
        }

        /// <summary>
        /// Gets or sets the user login
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Gets or sets session token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets user
        /// </summary>
        public User User { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user is an administrator
        /// </summary>
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Gets creation date
        /// </summary>
        public DateTime CreationDate { get; private set; }

        /// <summary>
        /// Gets or sets id of the last confirmed request
        /// </summary>
        public long LastConfirmedRequest { get; set; }
    }
}
