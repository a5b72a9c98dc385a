using System;
using System.Runtime.Serialization;

namespace ElleRen.Dialogs.Importing.SourceCode
{
    /// <summary>
    /// Exception for when a project loading exception is encountered
    /// </summary>
    public class SourceCodeProjectLoadingException : Exception
    {
        /// <summary>
        /// Initialize a new instance of the SourceCodeProjectLoadingException
        /// </summary>
        public SourceCodeProjectLoadingException() { }

        public SourceCodeProjectLoadingException(string message) :
            base(message) { }
        /// <summary>
        /// Keeps the original load failure as InnerException, so its stack trace survives.
        /// </summary>
        public SourceCodeProjectLoadingException(string message, Exception innerException) :
            base(message, innerException) { }

        /// <summary>
        /// Deserialization constructor, invoked by the formatter through reflection; the base
        /// restores the message and inner exception.
        /// </summary>
        protected SourceCodeProjectLoadingException(SerializationInfo info, StreamingContext context) :
            base(info, context) { } 
    }
}
