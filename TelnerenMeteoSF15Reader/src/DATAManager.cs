/*
 * Keeps the reading archive as one tab-separated text file in the DataPath folder.
 * SaveRegistration appends one line per reading. ReadRegistration parses every line back, keeps
 * those inside a period and sorts them by measurement time. Both use the same date format and
 * invariant culture, so a line written on one machine parses on another.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Telneren.Meteo.SF15.HardLib;

namespace Telneren.Meteo.SF15.Reader
{
    /// <summary>
    /// Архив показаний: текстовый файл в папке DataPath, одна строка на показание, поля через табуляцию:
    /// время измерения, время прибора, № прибора, состояние, десять температур (пусто, если значения нет).
    /// </summary>
    public class DATAManager
    {
        /// <summary>
        /// The single archive file inside DataPath; every save and read goes through this name.
        /// </summary>
        private const string archiveFileName = "SF15Archive.txt";
        /// <summary>
        /// Used both to write and to parse, so changing it makes older lines unreadable by
        /// ParseExact.
        /// </summary>
        private const string dateFormat = "yyyy-MM-dd HH:mm:ss";

        private string dataPath;                                // папка Архива

        public string DataPath
        {
            get
            {
                return dataPath;
            }
            set
            {
                dataPath = value;
            }
        }

        /// <summary>
        /// Проверяет, существует ли папка Архива.
        /// </summary>
        public bool CheckDataPath(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Добавляет показание в Архив.
        /// </summary>
        public void SaveRegistration(ThermometersReading reading)
        {
            List<string> fields = new List<string>();
            fields.Add(reading.MeasurementTime.ToString(dateFormat, CultureInfo.InvariantCulture));
            fields.Add(reading.CurDevTime.ToString(dateFormat, CultureInfo.InvariantCulture));
            fields.Add(reading.DeviceNumber);
            fields.Add(reading.DevState.ToString(CultureInfo.InvariantCulture));
            foreach (Nullable<double> value in reading.Data)
            {
                // "R" round-trips the double, so 9.99 reads back as exactly 9.99. A missing value
                // becomes an empty field, which keeps every later value in its column.
                fields.Add(value.HasValue ? value.Value.ToString("R", CultureInfo.InvariantCulture) : "");
            }

            try
            {
                // AppendAllText creates the file if it is absent, but the folder must already
                // exist. Otherwise the exception is wrapped below.
                File.AppendAllText(Path.Combine(dataPath, archiveFileName), String.Join("\t", fields) + Environment.NewLine);
            }
            catch (Exception ex)
            {
                throw new DATAManagerException("Не удалось записать показания в архив. " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Показания Архива, измеренные в заданный период, по возрастанию времени, или null, если их нет.
        /// </summary>
        public List<ThermometersReading> ReadRegistration(DateTime start, DateTime end)
        {
            // A missing folder or file yields null, the same result as a period with no readings.
            if (!CheckDataPath(dataPath))
                return null;
            string archiveFile = Path.Combine(dataPath, archiveFileName);
            if (!File.Exists(archiveFile))
                return null;

            List<ThermometersReading> readings = new List<ThermometersReading>();
            // The whole file is read. A malformed line makes ParseExact or Parse throw, and that
            // exception is not caught here.
            foreach (string line in File.ReadAllLines(archiveFile))
            {
                string[] fields = line.Split('\t');
                DateTime measurementTime = DateTime.ParseExact(fields[0], dateFormat, CultureInfo.InvariantCulture);
                // Both bounds are inclusive: a reading at exactly start or end is kept.
                if (measurementTime < start || measurementTime > end)
                    continue;

                // The first four fields are fixed, so a saved line of 14 fields gives 10 values.
                Nullable<double>[] values = new Nullable<double>[fields.Length - 4];
                for (int i = 0; i < values.Length; i++)
                {
                    if (fields[4 + i].Length > 0)
                        values[i] = double.Parse(fields[4 + i], CultureInfo.InvariantCulture);
                }
                // The device time (field 1) comes before the measurement time in the constructor
                // call, matching the order the fields were written.
                readings.Add(new ThermometersReading(DateTime.ParseExact(fields[1], dateFormat, CultureInfo.InvariantCulture),
                    measurementTime, values, int.Parse(fields[3], CultureInfo.InvariantCulture), fields[2]));
            }

            // An empty result is reported as null rather than an empty list.
            if (readings.Count == 0)
                return null;
            // Lines are in the order they were appended, not in time order, so they are sorted
            // here.
            return readings.OrderBy(reading => reading.MeasurementTime).ToList();
        }
    }
}
