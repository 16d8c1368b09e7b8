/*
 * Collects what PortHandler.GetDevProfile reads from the device: serial number, manufacturing
 * date, current corrections with their set date, and the offset between the device and PC clocks.
 * Outside the library callers see only getters. PortHandler fills the profile through the internal
 * setters as each reply arrives. GetDevProfile returns a profile only when all three exchanges
 * succeed; otherwise it throws.
 */
using System;
using System.Collections.ObjectModel;


namespace Telneren.Meteo.SF15.HardLib
{ 
    public class DevProfile
    {
        public Collection<Double> Corrections
        {
            get
            {
                return corrections;
            }
        }
        /// <summary>
        /// Clearing first makes a repeat call replace the list rather than append to it. A missing
        /// value throws BadPacketException after the earlier values were already added, so the list
        /// is left partly filled.
        /// </summary>
        internal void SetCorrections(Nullable<double>[] data)
        {
            corrections.Clear();
            foreach (Nullable<Double> value in data)
            {
                if (value.HasValue == false)
                {
                    throw new BadPacketException();
                }
                corrections.Add(value.Value);
            }
        }

        public DateTime DateOfSetCorrections
        {
            get
            {
                return dateOfSetCorrections;
            }
        }
        /// <summary>
        /// Rebuilding from Ticks keeps the value but drops DateTimeKind, which becomes Unspecified;
        /// the same holds for SetManufacturingDate.
        /// </summary>
        internal void SetDateOfSetCorrections(DateTime date)
        {
            dateOfSetCorrections = new DateTime(date.Ticks);
        }

        public string DevNumber
        {
            get
            {
                return devNumber;
            }
        }
        internal void SetDevNumber(string number)
        {
            devNumber = number;
        }

        public DateTime ManufacturingDate
        {
            get
            {
                return manufacturingDate;
            }
        }
        internal void SetManufacturingDate(DateTime date)
        {
            manufacturingDate = new DateTime(date.Ticks);
        }

        /// <summary>
        /// Device clock minus PC clock: positive when the device clock is ahead, negative when it
        /// is behind.
        /// </summary>
        public TimeSpan DiffTime
        {
            get
            {
                return diffTime;
            }
        }
        internal void SetDiffTime(TimeSpan timeSpan)
        {
            diffTime = timeSpan;
        }

        //----------------------------------------------------

        private Collection<Double> corrections = new Collection<Double>();
        private DateTime dateOfSetCorrections;
        private string devNumber;
        private DateTime manufacturingDate;
        private TimeSpan diffTime;

        public DevProfile()
        { }
    }
}
