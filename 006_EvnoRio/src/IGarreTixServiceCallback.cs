using System.ServiceModel;
using ElleRen.Core;
using EvnoRio.Model;
using EvnoRio.Service;
using EvnoRio.Requests;
using EvnoRio.Messages;


namespace EvnoRio
{

    /// <summary>
    /// This interface contains callback operations
    /// </summary>
    public interface IGarreTixServiceCallback
    {

        /// <summary>
        /// Object changed 
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ObjectChanged(DataRequest request);

        /// <summary>
        /// Objects changed
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ObjectsChanged(DataRequests requests);

        /// <summary>
        /// Object locked 
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ObjectLocked(LockDefinition[] ids);

        /// <summary>
        /// Object unlocked 
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ObjectUnlocked(LockDefinition[] ids);

        /// <summary>
        /// Message sent 
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MessageSent(UserMessage message);

        /// <summary>
        /// User logged on 
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UserLoggedIn(UserDefinition user);

        /// <summary>
        /// User logged off 
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UserLoggedOut(UserDefinition user);

        /// <summary>
        /// Project session cancelled
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ProjectSessionCancelled(string projectId, string sessionId, string info);

    }

    /// <summary>
    /// Provides the types of locks
    /// </summary>
    public enum LockType
    {
        /// <summary>
        /// Model element
        /// </summary>
        Element,
        /// <summary>
        /// Diagram
        /// </summary>
        Diagram,
        /// <summary>
        /// Folder
        /// </summary>
        Folder,
        /// <summary>
        /// Project
        /// </summary>
        Project
    }

    /// <summary>
    /// Status of projet session
    /// </summary>
    public enum ProjectSessionStatus
    {
        /// <summary>
        /// Project repository not open
        /// </summary>
        NotOpen,
        /// <summary>
        /// In the loading process
        /// </summary>
        Loading,
        /// <summary>
        /// Project repository open and loaded
        /// </summary>
        Open,
        /// <summary>
        /// In the saving process
        /// </summary>
        Saving,
        /// <summary>
        /// Project closed
        /// </summary>
        Closed,
        /// <summary>
        /// Project locked
        /// </summary>
        Locked
    }
}
