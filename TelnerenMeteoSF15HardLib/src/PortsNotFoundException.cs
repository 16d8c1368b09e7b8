/*
 * Exception raised when no serial port can be listed. PortConfigForm throws it from its Shown
 * handler when the list is empty or building it fails. The parameterless constructor reads its
 * message from the library's resources.
 */
using System;
using System.Runtime.Serialization;
using Telneren.Meteo.SF15.HardLib.Properties;

namespace Telneren.Meteo.SF15.HardLib
{
    /// <summary>
    /// Исключение вызывается, если COM-порты в системе не обнаружены. 
    /// </summary>
    [Serializable]

    public class PortsNotFoundException : Exception
    {
        public PortsNotFoundException()
            : base(Resources.PortsNotFoundException)
        {
        }

        public PortsNotFoundException(string message) : base(message) { }

        protected PortsNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public PortsNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
