/*
 * Declares an exception type with no members of its own, named for a failed file upload. Each
 * constructor only forwards its arguments to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace EvnoRio.Exceptions
{
    public class FileUploadingException : Exception
    {
        public FileUploadingException()
        {
        }

        public FileUploadingException(string message) 
            : base(message)
        {
        }

        public FileUploadingException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        protected FileUploadingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
