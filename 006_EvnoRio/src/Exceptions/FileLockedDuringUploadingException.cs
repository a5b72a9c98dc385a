/*
 * Declares an exception type that adds no members of its own, named for a file locked during
 * uploading. Each constructor passes its arguments straight to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace EvnoRio.Exceptions
{
    public class FileLockedDuringUploadingException : Exception
    {
        public FileLockedDuringUploadingException()
        {
        }

        public FileLockedDuringUploadingException(string message) 
            : base(message)
        {
        }

        public FileLockedDuringUploadingException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used by runtime serialization to rebuild the exception from a SerializationInfo.
        /// </summary>
        protected FileLockedDuringUploadingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
