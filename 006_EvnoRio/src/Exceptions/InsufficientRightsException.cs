/*
 * Declares an exception type with no members of its own, named for a user lacking rights. Each
 * constructor only forwards its arguments to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace EvnoRio.Exceptions
{
    public class InsufficientRightsException : Exception
    {
        public InsufficientRightsException()
        {
        }

        public InsufficientRightsException(string message) 
            : base(message)
        {
        }

        public InsufficientRightsException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        protected InsufficientRightsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
