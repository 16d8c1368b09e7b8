using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Telneren.Meteo.SF15.Tests
{
    /// <summary>
    /// Starts the device stand-in (stubs/device.py) on a temporary path, with its clock ten minutes ahead.
    /// The test process needs stubs/ptyioctl.so preloaded to open it, as the README's test command does.
    /// </summary>
    public class DeviceFixture : IDisposable
    {
        public readonly string PortName;
        private readonly string folder;
        private readonly Process device;

        public DeviceFixture()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(stubs, "stubs", "device.py")))
                stubs = Path.GetDirectoryName(stubs.TrimEnd(Path.DirectorySeparatorChar));
            stubs = Path.Combine(stubs, "stubs");

            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            PortName = Path.Combine(folder, "ttySF15");
            string values = Path.Combine(folder, "values.txt");
            File.WriteAllText(values, "21.5 -3.25 N/A 0.01 4 5 6 7 8 9.99\n5\n");

            device = Process.Start(new ProcessStartInfo("python3",
                String.Format("\"{0}\" \"{1}\" \"{2}\" 600", Path.Combine(stubs, "device.py"), PortName, values))
            {
                UseShellExecute = false,
            });
            for (int i = 0; i < 100 && !File.Exists(PortName); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            device.Kill();
            device.WaitForExit();
            Directory.Delete(folder, true);
        }
    }
}
