namespace EvnoRio
{
    using System;
    using System.Collections.Generic;
    using ElleRen.Core.Projecting;
    using ElleRen.ProjectManagement.Data;
    using ElleRen.Synchro.Serialization;
    using EvnoRio.Repository;

    /// <summary>
    /// Project session
    /// </summary>
    public class ProjectSession
    {
        #region Properties

        /// <summary>
        /// Gets or sets the project status
        /// </summary>
        public ProjectSessionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the serialized project
        /// </summary>
        public Project Project { get; set; }

        /// <summary>
        /// Gets or sets project reference
        /// </summary>
        public ProjectReference ProjectReference { get; set; }

        /// <summary>
        /// Gets or sets the management data
        /// </summary>
        public ManagementData ManagementData { get; set; }

        /// <summary>
        /// Gets or sets global data repository
        /// </summary>
        public CommonDataRepository CommonDataRepository { get; set; }

        /// <summary>
        /// Gets or sets project reference
        /// </summary>
        public ProjectReference Reference { get; set; }

        /// <summary>
        /// Gets or sets last save date
        /// </summary>
        public DateTime? LastSave { get; set; }

        /// <summary>
        /// Gets or sets last save timestamp
        /// </summary>
        public long LastSaveTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the lock manager
        /// </summary>
        public LockManager LockManager { get; set; } = new LockManager();

        /// <summary>
        /// Gets active sessions
        /// </summary>
        public HashSet<UserSession> ActiveSessions { get; private set; } = new HashSet<UserSession>();

        /// <summary>
        /// Gets or sets serialization map
        /// </summary>
        public SerializationMap SerializationMap { get; set; }

        /// <summary>
        /// Gets or sets serialization map builder
        /// </summary>
        public SerializationMapBuilder SerializationMapBuilder { get; set; }

        #endregion Properties
    }
}
