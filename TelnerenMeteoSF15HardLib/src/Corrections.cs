/*
 * Correction values read back from the device, with the date they were set, as built by
 * PortHandler.GetCorrections from a parsed reply.
 */
using System;
using System.Collections.ObjectModel;


namespace Telneren.Meteo.SF15.HardLib
{
    public class Corrections
    {

        public DateTime DateOfSetCorrections
        {
            get
            {
                return dateOfSetCorrections;
            }
        }
        public Collection<Double> Data
        {
            get
            {
                return data;
            }
        }

        //------------------------------------------------------------------------------------

        private DateTime dateOfSetCorrections;
        private Collection<Double> data = new Collection<Double>();

        public Corrections(DateTime dateOfSetCorrections, Nullable<Double>[] corrections)
        {
            // Rebuilding from Ticks keeps the same instant but sets DateTimeKind to Unspecified.
            this.dateOfSetCorrections = new DateTime(dateOfSetCorrections.Ticks);
            foreach (Nullable<Double> value in corrections)
            {
                // A missing value (the reply's empty-value marker) aborts construction with
                // BadPacketException, so no object ever exists with a partial set.
                if (value.HasValue == false)
                {
                    throw new BadPacketException();
                }
                data.Add(value.Value);

            }


        }

    }

}
