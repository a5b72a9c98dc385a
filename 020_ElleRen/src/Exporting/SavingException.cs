/*
 * Wraps another exception as an IOException with an empty message.
 */
using System;
using System.IO;
namespace ElleRen.Exporting
{
    public class SavingException : IOException
    {
        public SavingException(Exception innerException) : base("", innerException)
        { }
    }
}
