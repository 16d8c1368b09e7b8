/*
 * Drives the device over a serial port at 57600 baud, exchanging fixed 40-byte request and reply
 * packets. Each public operation opens the port and fills a DataPackage. PackData serializes the
 * package and the operation writes it. ReadData then reads the reply: it syncs on the start byte,
 * checks the terminator and check bytes, and parses the rest through UnpackData. The port is
 * closed in a finally block. Set PortName before any operation. Reply failures surface as
 * RequestFiledException. A missing correction value raises BadPacketException, and a malformed
 * device number raises a parsing exception. Dates, times and commands travel as two decimal digits
 * per byte.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Globalization;

namespace Telneren.Meteo.SF15.HardLib
{
    public class PortHandler:IDisposable
    {
        /// <summary>
        /// Codes run consecutively from ReadData = 1 to ReadCorrections = 9. They pass through
        /// IntToDalas into byte 3, which leaves values below 10 unchanged.
        /// </summary>
        private enum Command : byte
        {
            ReadData = 1, 
            ClearBuff,
            SetDateTime, 
            ReadDevNumberAndDate, 
            SetManufDate, 
            SetDevNumber, 
            SetCorrections, 
            Start, 
            ReadCorrections
        };

        //---------------------------------------------------

        private static int sensorsCount = 10;
        /// <summary>
        /// Byte layout used by PackData, UnpackData and CalcCRC: 0–2 header; 3 command; 4–9 day,
        /// month, year, hour, minute, second; 10–14 device number; 15–34 ten two-byte values; 35–36
        /// measurement hour and minute; 37–38 check bytes; 39 terminator 13. These fixed offsets
        /// assume sensorsCount stays 10.
        /// </summary>
        private static int packetSize = 40;

        /// <summary>
        /// One packet in memory. The constructor's defaults (all values missing, DateTime's
        /// default, device number "0000000000") let a request set only the fields its command
        /// needs.
        /// </summary>
        private struct DataPackage
        {
            public byte Command;
            public DateTime Date;
            public string DeviceNumber;
            public Nullable<Double>[] Values;
            public DateTime MesurementTime;
            public int State;
             
            public DataPackage(int sensCount)
            {
                Command = 0;
                Date = new DateTime();
                // Exactly ten digits are needed, because PackData cuts the number into five
                // two-digit pairs.
                DeviceNumber = "0000000000";
                Values = new Nullable<Double>[sensCount];
                for (int i = 0; i < sensCount; i++)
                {
                    Values[i] = new Nullable<Double>();
                }
                MesurementTime = new DateTime();
                State = 0;
            }

        };

        //----------------------------------------------------

        private SerialPort port;
        /// <summary>
        /// Each operation opens the port under this name, so assign it before the first call.
        /// </summary>
        public string PortName
        {
            set
            {
                port.PortName = value;
            }
            get
            {
                return port.PortName;
            }
        }
        private bool disposed;


        /// <summary>
        /// Reads and writes time out after 2000 ms. A reply that never arrives makes ReadByte throw
        /// TimeoutException, which ReadData turns into RequestFiledException.
        /// </summary>
        public PortHandler()
        {
            port = new SerialPort();
            port.BaudRate = 57600;
            port.ReadTimeout = 2000;
            port.WriteTimeout = 2000;
        }


        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When disposing is true, the port is closed and then disposed, and it is disposed even if
        /// closing throws. The finalizer path touches no managed objects. The flag makes repeat
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed == false)
            {
                if (disposing)
                {
                    try
                    {
                        ClosePort();
                    }
                    finally
                    {
                        port.Dispose();
                    }
                }
            }
            disposed = true;
        }

        #endregion

        ~PortHandler()
        {
            Dispose(false);
        }

        /// <summary>
        /// A port left open is closed first, so each operation starts from a fresh open.
        /// </summary>
        private void OpenPort()
        {
            if (port.IsOpen == true)
                ClosePort();
            port.PortName = PortName;
            port.Open();
        }

        private void ClosePort()
        {
            port.Close();
            // Every close pauses 50 ms. This includes each operation's closing finally and the
            // close OpenPort does before reopening.
            Thread.Sleep(50);
        }

        /// <summary>
        /// Sends Start with default fields. The reply is read only to confirm it arrived. A write
        /// failure propagates as SerialPort throws it, any reply failure becomes
        /// RequestFiledException, and the port is closed in every case.
        /// </summary>
        public void Start()                                                                                         // команда запуска прибора
        {
            try
            {
                OpenPort();
                DataPackage dataPackage = new DataPackage(sensorsCount);
                dataPackage.Command = (byte)Command.Start;
                WriteData(PackData(dataPackage));
                try
                {
                    ReadData();
                }
                catch
                {
                    throw new RequestFiledException();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Same exchange as Start, with the ClearBuff command.
        /// </summary>
        public void ClearBuff()                                                                                     // команда очистки накопителя прибора
        {
            try
            {
                OpenPort();
                DataPackage dataPackage = new DataPackage(sensorsCount);
                dataPackage.Command = (byte)Command.ClearBuff;
                WriteData(PackData(dataPackage));
                try
                {
                    ReadData();
                }
                catch
                {
                    throw new RequestFiledException();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void SetDateTime(DateTime date)                                                                      // команда установки текущих даты и времени в приборе. 
            // Тип даты: 	для 2000 – 2007 года: номер дня недели (1- воскресенье)
            // для 2008 года и далее: две последние цифры года               
        {
            try
            {
                OpenPort();
                DataPackage dataPackage = new DataPackage(sensorsCount);
                dataPackage.Command = (byte)Command.SetDateTime;
                // PackData sends only day, month, year modulo 100, hour, minute and second, so the
                // century and fractions of a second are lost.
                dataPackage.Date = date;
                WriteData(PackData(dataPackage));
                try
                {
                    ReadData();
                }
                catch
                {
                    throw new RequestFiledException();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void SetDevId(DateTime manufactureDate, string devNumber)                                            // команда установки даты изготовления прибора и серийного номера прибора.
        {
            try
            {
                OpenPort();
                // The length check runs after opening, so a bad number still passes through the
                // finally that closes the port. Each pair of characters is parsed as a byte:
                // "0123456789" gives 01, 23, 45, 67, 89. A non-digit raises FormatException from
                // PackData, unwrapped.
                if (devNumber.Length != 10)
                    throw new BadPacketException();
                DataPackage dataPackage = new DataPackage(sensorsCount);
                dataPackage.Command = (byte)Command.SetDevNumber;
                dataPackage.DeviceNumber = devNumber;
                WriteData(PackData(dataPackage));
                try
                {
                    ReadData();
                }
                catch
                {
                    throw new RequestFiledException();
                }

                // The same package is reused, so the second request still carries the device
                // number along with the manufacturing date. If this second exchange fails, the
                // number has already been sent.
                dataPackage.Command = (byte)Command.SetManufDate;
                dataPackage.Date = manufactureDate;
                WriteData(PackData(dataPackage));
                try
                {
                    ReadData();
                }
                catch
                {
                    throw new RequestFiledException();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void SetCorrection(Double[] correction)
        {
            try
            {
                OpenPort();
                // Exactly sensorsCount values are required. The request carries DateTime.Now as
                // the date the corrections were set.
                if (correction.Length != sensorsCount)
                    throw new BadPacketException();
                DataPackage dataPackage = new DataPackage(sensorsCount);
                dataPackage.Command = (byte)Command.SetCorrections;
                dataPackage.Date = DateTime.Now;
                for (int i = 0; i < correction.Length; i++)
                    dataPackage.Values[i] = correction[i];
                WriteData(PackData(dataPackage));
                try
                {
                    ReadData();
                }
                catch
                {
                    throw new RequestFiledException();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                ClosePort();
            }

        }

        /// <summary>
        /// Sends ReadCorrections and builds Corrections from the reply's Date and values. A reply
        /// with any missing value makes the Corrections constructor throw BadPacketException, which
        /// reaches the caller unwrapped.
        /// </summary>
        public Corrections GetCorrections()
        {
            try
            {
                OpenPort();
                DataPackage dataPackage = new DataPackage(sensorsCount);
                DataPackage reqDataPackage = new DataPackage(sensorsCount);
                reqDataPackage.Command = (byte)Command.ReadCorrections;
                WriteData(PackData(reqDataPackage));
                dataPackage = ReadData();
                return new Corrections(dataPackage.Date, dataPackage.Values);
            }
            catch
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Runs three exchanges on one open port. The first reads the serial number and
        /// manufacturing date. The second reads the corrections and their date. The third sends a
        /// ReadData request, whose reply Date is the device's current clock. Any failure abandons
        /// the profile and rethrows once the port is closed.
        /// </summary>
        public DevProfile GetDevProfile()                                                                           // создает профиль устройства.
        {
            DevProfile devProfile = new DevProfile();
            try
            {
                OpenPort();
                DataPackage dataPackage = new DataPackage(sensorsCount);
                DataPackage reqDataPackage = new DataPackage(sensorsCount);

                // считываем серийный номер и дату изготовления
                reqDataPackage.Command = (byte)Command.ReadDevNumberAndDate;
                WriteData(PackData(reqDataPackage));
                dataPackage = ReadData();
                devProfile.SetDevNumber(dataPackage.DeviceNumber);                                                  // серийный номер
                devProfile.SetManufacturingDate(dataPackage.Date);                                                  // дата изготовления

                // читаем даты и значения текущих поправок
                reqDataPackage.Command = (byte)Command.ReadCorrections;
                WriteData(PackData(reqDataPackage));
                dataPackage = ReadData();
                devProfile.SetDateOfSetCorrections(dataPackage.Date);                                               // дата установки поправок
                devProfile.SetCorrections(dataPackage.Values);

                // определяем разницу времени между часами ПК и прибором 
                reqDataPackage.Command = (byte)Command.ReadData;
                WriteData(PackData(reqDataPackage));
                dataPackage = ReadData();
                // The device clock has whole-second resolution, and DateTime.Now is read after the
                // reply is parsed, so the offset includes transfer time. A device reading
                // 12:00:05, compared at 12:00:03.4, gives +1.6 s.
                devProfile.SetDiffTime(dataPackage.Date.Subtract(DateTime.Now));                                    // разница дат с ПК: + прибор спешит, - отстаёт
            }
            catch
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
            return devProfile;
        }

        /// <summary>
        /// The reply's Date becomes CurDevTime, MesurementTime becomes MeasurementTime, and header
        /// byte 2 becomes DevState.
        /// </summary>
        public ThermometersReading GetThermometersReading()                                                         // Чтение значений датчиков температуры прибора.
        {
            try
            {
                OpenPort();
                DataPackage dataPackage = new DataPackage(sensorsCount);
                DataPackage reqDataPackage = new DataPackage(sensorsCount);
                reqDataPackage.Command = (byte)Command.ReadData;
                WriteData(PackData(reqDataPackage));
                dataPackage = ReadData();
                return new ThermometersReading(dataPackage.Date, dataPackage.MesurementTime, dataPackage.Values, dataPackage.State, dataPackage.DeviceNumber);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }

        }

        private void WriteData(byte[] packet)
        {
            try
            {
                // Writes exactly packetSize bytes, which is the length of PackData's buffer.
                port.Write(packet, 0, packetSize);
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Bytes before the start byte 32 are discarded, then the next 39 bytes are taken as the
        /// rest of the packet. The outer loop runs once. Timeouts, a wrong terminator, a check-byte
        /// mismatch and parse failures all come out as RequestFiledException.
        /// </summary>
        private DataPackage ReadData()
        {
            byte[] buffer = new byte[packetSize];
            try
            {
                buffer[0] = 0;
                bool flag = false;
                while (flag == false)
                {
                    while (buffer[0] != 32)
                        buffer[0] = (byte)port.ReadByte();
                    for (int i = 1; i != packetSize; i++)
                    {
                        buffer[i] = (byte)port.ReadByte();
                    }
                    flag = true;
                }
                if (buffer[packetSize - 1] != 13)
                    throw new BadPacketException();
                if (!CheckCRC(buffer))
                    throw new BadPacketException();
                return UnpackData(buffer);
            }
            catch (Exception)
            {
                throw new RequestFiledException();
            }
        }

        /// <summary>
        /// The header is 32, 64, 48, followed by the fields in the layout above. Time fields go
        /// through IntToDalas. Device-number pairs are parsed as plain decimal bytes, so "12"
        /// becomes 12, not 0x12.
        /// </summary>
        private static byte[] PackData(DataPackage package)
        {
            byte[] buff = new byte[packetSize];
            try
            {
                buff[0] = 32;                                                                                       // service info
                buff[1] = 64;
                buff[2] = 48;
                buff[3] = IntToDalas(package.Command);                                                              // command
                buff[4] = IntToDalas(package.Date.Day);                                                             // day
                buff[5] = IntToDalas(package.Date.Month);                                                           // month
                buff[6] = IntToDalas(package.Date.Year % 100);                                                      // year
                buff[7] = IntToDalas(package.Date.Hour);                                                            // hh
                buff[8] = IntToDalas(package.Date.Minute);                                                          // mm
                buff[9] = IntToDalas(package.Date.Second);                                                          // ss
                buff[10] = byte.Parse(package.DeviceNumber.Substring(0, 2), CultureInfo.CurrentCulture);            // dev. number
                buff[11] = byte.Parse(package.DeviceNumber.Substring(2, 2), CultureInfo.CurrentCulture);           // dev. number
                buff[12] = byte.Parse(package.DeviceNumber.Substring(4, 2), CultureInfo.CurrentCulture);           // dev. number
                buff[13] = byte.Parse(package.DeviceNumber.Substring(6, 2), CultureInfo.CurrentCulture);           // dev. number
                buff[14] = byte.Parse(package.DeviceNumber.Substring(8, 2), CultureInfo.CurrentCulture);           // dev. number

                int p = 15;
                for (int i = 0; i < sensorsCount; i++)
                {
                    if (package.Values[i].HasValue == true)
                    {
                        // The value is scaled by 100, rounded to the nearest short and sent high
                        // byte first: 23.45 → 2345 = 0x0929 → 0x09, 0x29. -12.5 → -1250 → 0xFB, 0x1E.
                        buff[p] = (byte)((short)Math.Round(package.Values[i].Value * 100) >> 8);                     // data. First byte
                        buff[p + 1] = (byte)((short)Math.Round(package.Values[i].Value * 100) & 0xff);               // data. Second byte
                    }
                    else
                    {
                        // A missing value is sent as the pair 0xD8, 0xF0, the same pair UnpackData
                        // reads back as missing.
                        buff[p] = 0xD8;
                        buff[p + 1] = 0xF0;
                    }
                    p += 2;
                }
                // In requests MesurementTime is left at its default, so these two bytes are 0x00.
                buff[35] = IntToDalas(package.MesurementTime.Hour);
                buff[36] = IntToDalas(package.MesurementTime.Minute);

                // The check bytes cover bytes 1–36, so they must be computed after every field is
                // written.
                int[] CRC = CalcCRC(buff);

                buff[37] = (byte)CRC[0];
                buff[38] = (byte)CRC[1];
                buff[39] = 13;

            }
            catch
            {
                throw;
            }
            return buff;
        }

        /// <summary>
        /// Reverses PackData. The year is 2000 plus the decoded byte. Each device-number byte
        /// becomes two decimal digits, so 0x0C gives "12". An impossible date such as month 0
        /// throws, and the catch reports it as BadPacketException.
        /// </summary>
        private static DataPackage UnpackData(byte[] buffer)
        {
            try
            {
                DataPackage dataPackage = new DataPackage(sensorsCount);
                dataPackage.Command = buffer[3];
                dataPackage.Date = new DateTime(2000 + DalasToInt(buffer[6]), DalasToInt(buffer[5]), DalasToInt(buffer[4]),
                    DalasToInt(buffer[7]), DalasToInt(buffer[8]), DalasToInt(buffer[9]));
                dataPackage.DeviceNumber =
                    buffer[10].ToString("00", CultureInfo.CurrentCulture) +
                    buffer[11].ToString("00", CultureInfo.CurrentCulture) +
                    buffer[12].ToString("00", CultureInfo.CurrentCulture) +
                    buffer[13].ToString("00", CultureInfo.CurrentCulture) +
                    buffer[14].ToString("00", CultureInfo.CurrentCulture);

                int p = 15;
                for (int i = 0; i < sensorsCount; i++)
                {
                    if (buffer[p] == 0xD8 && buffer[p + 1] == 0xF0)
                    {
                        dataPackage.Values[i] = new Nullable<Double>();
                    }
                    else
                    {
                        // The high byte comes first, and the cast to short restores the sign:
                        // 0xFB, 0x1E gives 0xFB1E, which is -1250, which is -12.5.
                        dataPackage.Values[i] = ((short)((buffer[p] << 8) + buffer[p + 1]) / 100.00);
                    }
                    p += 2;
                }

                // A 0xD8 hour byte means no measurement time, leaving MesurementTime at DateTime's
                // default. Otherwise the hour and minute are set on the PC's current date.
                if (buffer[35] != 0xD8)
                {
                    DateTime now = DateTime.Now;
                    dataPackage.MesurementTime = new DateTime(now.Year, now.Month, now.Day,
                        DalasToInt(buffer[35]), DalasToInt(buffer[36]), 0);
                }
                // Requests always send 48 in this header byte.
                dataPackage.State = buffer[2];

                return dataPackage;
            }
            catch
            {
                throw new BadPacketException();
            }
        }

        //----------------------------------------------------

        protected static byte IntToDalas(Int32 value)
        {
            // The decimal digits are reread as hex digits: 23 gives "23", then 0x23 (35). A value
            // of 100 or more gives 0x100 or larger, so Convert.ToByte throws OverflowException;
            // the year is passed modulo 100.
            return Convert.ToByte(value.ToString(CultureInfo.CurrentCulture), 16);
        }

        protected static Int32 DalasToInt(byte dalasHex)
        {
            // The high nibble is the tens and the low nibble the units, so 0x23 gives 2·10 + 3 =
            // 23. Nibbles are not range-checked: 0x1A gives 1·10 + 10 = 20.
            return (((dalasHex & 240) >> 4) * 10) + (dalasHex & 15);
        }

        protected static bool CheckCRC(byte[] buff)
        {
            int[] CRC = CalcCRC(buff);
            // Both recomputed check bytes must equal bytes 37 and 38.
            if (CRC[0] == buff[37])
                if (CRC[1] == buff[38])
                    return true;
            return false;
        }

        /// <summary>
        /// Sums bytes 1–36 (byte 0 is excluded), adds the bits above the low byte back into it, and
        /// emits each nibble offset by 64. For example, a sum of 0x1A3 gives 0x01 + 0xA3 = 0xA4,
        /// which yields 0xA + 64 = 74 and 0x4 + 64 = 68. Only the low 8 bits of the folded sum
        /// reach the result.
        /// </summary>
        protected static int[] CalcCRC(byte[] buffer)
        {
            int[] CRC = new int[2];
            int SumCRC = 0;
            for (int i = 1; i < 37; i++)
            {
                SumCRC += buffer[i];
            }
            SumCRC = (SumCRC >> 8) + (SumCRC & 255);
            CRC[0] = ((SumCRC & 0xF0) >> 4) + 64;
            CRC[1] = (SumCRC & 0x0F) + 64;

            return CRC;
        }

    }
}
