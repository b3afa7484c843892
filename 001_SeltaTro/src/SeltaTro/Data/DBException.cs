/*
 * Exception type for data-layer failures; DataSync throws it for missing sessions and to wrap
 * table load errors.
 */
using System;

namespace SeltaTro.Data
{
    public class DBException : Exception
    {
        public DBException()
        {
        }

        public DBException(string message)
            : base(message)
        {
        }

        public DBException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
