/*
 * Command-line example that opens the port named by the first argument, optionally writes a serial
 * number and manufacture date to the device, then reads the device profile back and prints it. The
 * write comes before the read, so with three arguments the profile is read after SetDevId has run.
 * Exit code 2 means wrong usage, 1 means any exception, and 0 means success.
 */
using System;
using System.Globalization;
using Telneren.Meteo.SF15.HardLib;

namespace Telneren.Meteo.SF15.HardLib.Example
{
    /// <summary>
    /// Пример работы с библиотекой: запись серийного номера и даты изготовления, чтение профиля прибора.
    /// Аргументы: имя порта [серийный номер из 10 цифр] [дата изготовления ГГГГ-ММ-ДД].
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Only one or three arguments are accepted; two would give a number without a date.
            if (args.Length != 1 && args.Length != 3)
            {
                Console.WriteLine("Использование: Telneren.Meteo.SF15.HardLib.Example.exe ПОРТ [НОМЕР ГГГГ-ММ-ДД]");
                return 2;
            }

            using (PortHandler portHandler = new PortHandler())
            {
                portHandler.PortName = args[0];
                try
                {
                    if (args.Length == 3)
                    {
                        // A date not in exactly yyyy-MM-dd form makes ParseExact throw
                        // FormatException, which the catch below turns into exit code 1.
                        DateTime manufactureDate = DateTime.ParseExact(args[2], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        portHandler.SetDevId(manufactureDate, args[1]);
                    }

                    DevProfile devProfile = portHandler.GetDevProfile();
                    Console.WriteLine("Серийный номер:     {0}", devProfile.DevNumber);
                    Console.WriteLine("Дата изготовления:  {0:dd.MM.yyyy}", devProfile.ManufacturingDate);
                    Console.WriteLine("Поправки:           {0}", String.Join("; ", devProfile.Corrections));
                    Console.WriteLine("Дата поправок:      {0:dd.MM.yyyy HH:mm:ss}", devProfile.DateOfSetCorrections);
                    // The custom hh\:mm\:ss format drops the sign of a TimeSpan, so it is prefixed
                    // here; e.g. -00:05:00 prints as -00:05:00, not 00:05:00.
                    Console.WriteLine("Расхождение часов:  {0}{1:hh\\:mm\\:ss}", devProfile.DiffTime < TimeSpan.Zero ? "-" : "+", devProfile.DiffTime);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return 1;
                }
            }
            return 0;
        }
    }
}
