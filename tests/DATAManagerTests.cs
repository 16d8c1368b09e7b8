/*
 * Tests the archive round trip in a fresh temporary folder: saved readings are read back in time
 * order within a period, unmatched periods give null, saving into a removed folder raises
 * DATAManagerException, and folder checks report existence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Telneren.Meteo.SF15.HardLib;
using Telneren.Meteo.SF15.Reader;
using Xunit;

namespace Telneren.Meteo.SF15.Tests
{
    public class DATAManagerTests : IDisposable
    {
        /// <summary>
        /// A random name gives each test instance its own folder, so tests do not share archive
        /// lines.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly DATAManager dataManager = new DATAManager();

        public DATAManagerTests()
        {
            Directory.CreateDirectory(folder);
            dataManager.DataPath = folder;
        }

        public void Dispose()
        {
            // The existence check is needed because one test deletes the folder itself.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private static ThermometersReading Reading(DateTime measurementTime, double? firstValue)
        {
            // Device time is set three minutes after measurement time. The values include a null,
            // a negative number, 0.01 and 9.99 to check that the text format round-trips.
            return new ThermometersReading(measurementTime.AddMinutes(3), measurementTime,
                new double?[] { firstValue, null, -3.25, 0.01, 4, 5, 6, 7, 8, 9.99 }, 1, "1500000001");
        }

        [Fact]
        public void SavedReadingsComeBackForTheirPeriodOnly()
        {
            // Saved out of time order, so the period query must sort: the 2 May reading ends up
            // second.
            dataManager.SaveRegistration(Reading(new DateTime(2026, 5, 2, 10, 30, 0), 12.5));
            dataManager.SaveRegistration(Reading(new DateTime(2026, 5, 1, 8, 15, 0), -0.5));
            dataManager.SaveRegistration(Reading(new DateTime(2026, 6, 1, 8, 15, 0), 1));

            // A new instance shows the data comes from the file, not from memory.
            DATAManager restarted = new DATAManager();
            restarted.DataPath = folder;
            // 1 to 31 May keeps the two May readings and drops the 1 June one.
            List<ThermometersReading> readings = restarted.ReadRegistration(new DateTime(2026, 5, 1), new DateTime(2026, 5, 31));

            Assert.Equal(2, readings.Count);
            Assert.Equal(new DateTime(2026, 5, 1, 8, 15, 0), readings[0].MeasurementTime);
            Assert.Equal(new DateTime(2026, 5, 1, 8, 18, 0), readings[0].CurDevTime);
            Assert.Equal(new double?[] { 12.5, null, -3.25, 0.01, 4, 5, 6, 7, 8, 9.99 }, readings[1].Data);
            Assert.Equal("1500000001", readings[1].DeviceNumber);
            Assert.Equal(1, readings[1].DevState);
            // No reading falls in July, so the result is null rather than an empty list.
            Assert.Null(restarted.ReadRegistration(new DateTime(2026, 7, 1), new DateTime(2026, 7, 31)));
        }

        [Fact]
        public void SavingIntoARemovedFolderFails()
        {
            // Without the folder, AppendAllText fails, and SaveRegistration must wrap that
            // failure.
            Directory.Delete(folder);

            Assert.Throws<DATAManagerException>(() => dataManager.SaveRegistration(Reading(DateTime.Now, 1)));
        }

        [Fact]
        public void CheckDataPathTellsWhetherTheFolderExists()
        {
            Assert.True(dataManager.CheckDataPath(folder));
            Assert.False(dataManager.CheckDataPath(Path.Combine(folder, "missing")));
        }
    }
}
