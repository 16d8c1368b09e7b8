/*
 * Exception for a reply packet that fails its checks or cannot be parsed. The parameterless
 * constructor takes its message from the library's resources, and the protected constructor lets
 * the exception be deserialized.
 */
using System;
using System.Runtime.Serialization;
using Telneren.Meteo.SF15.HardLib.Properties;

namespace Telneren.Meteo.SF15.HardLib
{
    [Serializable]

    public class BadPacketException : Exception
    {
        public BadPacketException()
            : base(Resources.BadPacketException)
        {
        }

        public BadPacketException(string message) : base(message) { }

        protected BadPacketException(SerializationInfo info, StreamingContext context) : base(info, context) { }
 
        public BadPacketException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
