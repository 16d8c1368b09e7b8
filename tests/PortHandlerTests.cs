/*
 * Integration tests that drive a PortHandler against the device on the port named by the shared
 * DeviceFixture. xUnit builds a new instance for each test, so every test gets its own handler,
 * which is disposed afterwards. Read tests depend on what earlier device calls left on it.
 */
using System;
using System.Diagnostics;
using System.IO;
using Telneren.Meteo.SF15.HardLib;
using Xunit;

namespace Telneren.Meteo.SF15.Tests
{
    public class PortHandlerTests : IClassFixture<DeviceFixture>, IDisposable
    {
        private readonly PortHandler portHandler = new PortHandler();

        public PortHandlerTests(DeviceFixture device)
        {
            portHandler.PortName = device.PortName;
        }

        public void Dispose()
        {
            portHandler.Dispose();
        }

        [Fact]
        public void StartThenReadGivesTheNewMeasurement()
        {
            portHandler.Start();
            ThermometersReading reading = portHandler.GetThermometersReading();

            Assert.True(reading.DataExist);
            // The third channel has no reading and comes back as null, not as zero.
            Assert.Equal(new double?[] { 21.5, -3.25, null, 0.01, 4, 5, 6, 7, 8, 9.99 }, reading.Data);
            Assert.Equal(5, reading.DevState);
            Assert.Equal(10, reading.DeviceNumber.Length);
            // Only TimeOfDay is subtracted, so the dates are ignored. A measurement taken just
            // before midnight would give a negative span.
            TimeSpan sinceMeasurement = reading.CurDevTime.TimeOfDay - reading.MeasurementTime.TimeOfDay;
            Assert.InRange(sinceMeasurement.TotalMinutes, 0, 2);
        }

        [Fact]
        public void ClearBuffLeavesNoData()
        {
            portHandler.ClearBuff();
            ThermometersReading reading = portHandler.GetThermometersReading();

            Assert.False(reading.DataExist);
            // An empty buffer reports the default DateTime rather than a real timestamp.
            Assert.Equal(new DateTime(), reading.MeasurementTime);
        }

        [Fact]
        public void SetDateTimeSetsTheDeviceClock()
        {
            DateTime date = DateTime.Now.AddHours(-5);

            portHandler.SetDateTime(date);

            // The window of -1 to 3 seconds allows for transfer delay and for the clock being read
            // back at whole-second precision.
            Assert.InRange((portHandler.GetThermometersReading().CurDevTime - date).TotalSeconds, -1, 3);
        }

        [Fact]
        public void CorrectionsReadBackAsWritten()
        {
            double[] values = { 0.29, 1.15, -0.5, 0, 2.01, -1.15, 0.07, 10.5, -0.29, 3 };

            portHandler.SetCorrection(values);
            Corrections corrections = portHandler.GetCorrections();

            Assert.Equal(values, corrections.Data);
            Assert.InRange((DateTime.Now - corrections.DateOfSetCorrections).TotalSeconds, -1, 5);
        }

        [Fact]
        public void SetDevIdShowsInTheProfile()
        {
            portHandler.SetDevId(new DateTime(2021, 3, 4), "1234567890");
            // Setting the device clock 10 minutes behind should give a DiffTime of about -10
            // minutes, so the range below is -11 to -9.
            portHandler.SetDateTime(DateTime.Now.AddMinutes(-10));
            DevProfile profile = portHandler.GetDevProfile();

            Assert.Equal("1234567890", profile.DevNumber);
            Assert.Equal(new DateTime(2021, 3, 4), profile.ManufacturingDate);
            Assert.Equal(10, profile.Corrections.Count);
            Assert.InRange(profile.DiffTime.TotalMinutes, -11, -9);
        }

        [Fact]
        public void WrongLengthsAreBadPackets()
        {
            // Both calls take exactly ten entries: a nine-character number and nine corrections
            // are both rejected.
            Assert.Throws<BadPacketException>(() => portHandler.SetDevId(new DateTime(2021, 3, 4), "123456789"));
            Assert.Throws<BadPacketException>(() => portHandler.SetCorrection(new double[9]));
        }

        [Fact]
        public void PortThatCannotBeOpenedFailsAtOnce()
        {
            // A random name in the temp folder points at no port, so opening it must fail.
            portHandler.PortName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Stopwatch stopwatch = Stopwatch.StartNew();

            Assert.ThrowsAny<IOException>(() => portHandler.GetThermometersReading());
            // The five-second limit checks that the failure is raised when the port is opened, not
            // after a read timeout.
            Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(5));
        }
    }
}
