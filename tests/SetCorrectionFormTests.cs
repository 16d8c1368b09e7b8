/*
 * Checks with no device attached that SetCorrectionForm shows the loaded corrections and returns
 * the edited values as a plain double array.
 */
using System;
using System.Windows.Forms;
using Telneren.Meteo.SF15.HardLib;
using Telneren.Meteo.SF15.Reader;
using Xunit;

namespace Telneren.Meteo.SF15.Tests
{
    public class SetCorrectionFormTests
    {
        [Fact]
        public void DeviceCorrectionsComeBackAsEdited()
        {
            double?[] last = { 0.29, 1.15, -0.5, 0, 2.01, -1.15, 0.07, 10.5, -0.29, 3 };
            using (SetCorrectionForm form = new SetCorrectionForm())
            {
                form.SetLastCorrections(new Corrections(new DateTime(2026, 1, 2), last));
                Assert.Equal(new double[] { 0.29, 1.15, -0.5, 0, 2.01, -1.15, 0.07, 10.5, -0.29, 3 }, form.GetCorrections());

                ((NumericUpDown)form.Controls.Find("nudCorrection4", true)[0]).Value = -1.25M;

                // The control nudCorrection4 maps to index 3, so the names count from one. The
                // other entries keep their values.
                Assert.Equal(-1.25, form.GetCorrections()[3]);
                Assert.Equal(0.29, form.GetCorrections()[0]);
            }
        }
    }
}
