/*
 * Snapshot of one ReadData reply, as built by PortHandler.GetThermometersReading. It holds the
 * device clock, the measurement time, the sensor values (null where missing), the device state and
 * the serial number. The constructor copies the dates by ticks and works out DataExist once from
 * the values.
 */
using System;
using System.Collections.ObjectModel;


namespace Telneren.Meteo.SF15.HardLib
{
    public class ThermometersReading
    {
        private DateTime measurementTime;
        private DateTime curDevTime;
        private Collection<Nullable<Double>> data;
        private string deviceNumber;
        private int devState;
        private bool dataExist;


        public DateTime MeasurementTime
        {
            get
            {
                return measurementTime;
            }
        }

        public DateTime CurDevTime
        {
            get
            {
                return curDevTime;
            }
        }

        public Collection<Nullable<Double>> Data
        {
            get
            {
                return data;
            }
        }

        public string DeviceNumber
        {
            get
            {
                return deviceNumber;
            }
        }

        public int DevState
        {
            get
            {
                return devState;
            }
        }

        public bool DataExist
        {
            get
            {
                return dataExist;
            }
        }

        public ThermometersReading(DateTime curDevTime, DateTime mesTime, Nullable<double>[] value, int state, string deviceNumber)
        {
            measurementTime = new DateTime(mesTime.Ticks);
            this.curDevTime = new DateTime(curDevTime.Ticks);
            // Collection<T> wraps the array instead of copying it, so later changes to the array
            // show here. Add and Remove throw NotSupportedException because the array has a fixed
            // size.
            data = new Collection<Nullable<double>>(value);
            this.deviceNumber = deviceNumber;
            devState = state;

            // DataExist becomes true at the first present value. If every value is missing, or the
            // array is empty, it stays false.
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i].HasValue == true)
                {
                    dataExist = true;
                    break;
                }
            }

        }

    }

}
