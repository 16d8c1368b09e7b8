using System;

namespace Telneren.Meteo.SF15.Reader
{
    /// <summary>
    /// Исключение вызывается при неудачной попытке записи в Архив.
    /// </summary>
    public class DATAManagerException : Exception
    {
        public DATAManagerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
