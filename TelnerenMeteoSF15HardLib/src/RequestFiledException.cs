/*
 * Exception PortHandler raises when a request gets no valid reply from the device. It derives from
 * IOException, so handlers catching IOException also catch it. The parameterless constructor reads
 * its message from the library's resources.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using Telneren.Meteo.SF15.HardLib.Properties;

namespace Telneren.Meteo.SF15.HardLib
{

    /// <summary>
    /// Исключение вызывается при неудачной попвытке запроса данных с прибора.
    /// </summary>
    [Serializable]

    public class RequestFiledException : IOException
    {
        public RequestFiledException()
            : base(Resources.RequestFiledException)
        {
        }

        public RequestFiledException(string message) : base(message) { }

        protected RequestFiledException(SerializationInfo info, StreamingContext context) : base(info, context) { }
 
        public RequestFiledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
