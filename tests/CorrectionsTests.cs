/*
 * Checks that building Corrections from ten values where one sensor has no value is refused with
 * BadPacketException and its Russian message.
 */
using System;
using Telneren.Meteo.SF15.HardLib;
using Xunit;

namespace Telneren.Meteo.SF15.Tests
{
    public class CorrectionsTests
    {
        [Fact]
        public void SetWithSensorWithoutValueIsRefused()
        {
            Nullable<double>[] values = { 0.1, 0.2, null, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0 };

            BadPacketException ex = Assert.Throws<BadPacketException>(() => new Corrections(DateTime.Now, values));

            Assert.Equal("Полученный пакет данных неверен.", ex.Message);
        }
    }
}
