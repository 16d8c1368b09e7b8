/*
 * Modal dialog for entering one correction per sensor. SetLastCorrections fills the ten inputs
 * from the device's current corrections and shows their set date. After the user confirms,
 * GetCorrections reads the edited values back. Call SetLastCorrections before showing the form so
 * the inputs start from the device's values rather than zero.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Telneren.Meteo.SF15.HardLib;

namespace Telneren.Meteo.SF15.Reader
{
    /// <summary>
    /// Ввод поправок: показывает текущие поправки прибора и дату их установки, принимает новые.
    /// </summary>
    public class SetCorrectionForm : Form
    {
        /// <summary>
        /// Fixed at ten; SetLastCorrections reads Data[0] to Data[9], so Data needs at least ten
        /// entries.
        /// </summary>
        private const int sensorsCount = 10;

        public SetCorrectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Показывает текущие поправки прибора и заносит их в поля ввода.
        /// </summary>
        public void SetLastCorrections(Corrections lastCorrections)
        {
            lblDate.Text = "Поправки установлены " + lastCorrections.DateOfSetCorrections.ToString();
            for (int i = 0; i < sensorsCount; i++)
            {
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside
                // -327.68..327.67, so a correction outside that range stops the fill.
                nudCorrections[i].Value = (decimal)lastCorrections.Data[i];
            }
        }

        /// <summary>
        /// Введенные поправки, по одной на датчик.
        /// </summary>
        public double[] GetCorrections()
        {
            double[] corrections = new double[sensorsCount];
            for (int i = 0; i < sensorsCount; i++)
            {
                // Inputs hold two decimal places, so each returned value is a multiple of 0.01
                // within the input range.
                corrections[i] = (double)nudCorrections[i].Value;
            }
            return corrections;
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label[] lblSensors = new System.Windows.Forms.Label[sensorsCount];
        /// <summary>
        /// The arrays exist from field initialisation, before InitializeComponent creates the
        /// controls that fill them.
        /// </summary>
        private System.Windows.Forms.NumericUpDown[] nudCorrections = new System.Windows.Forms.NumericUpDown[sensorsCount];
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.lblDate = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(12, 9);
            this.Controls.Add(this.lblDate);
            // 
            // lblSensors, nudCorrections
            // 
            for (int i = 0; i < sensorsCount; i++)
            {
                this.lblSensors[i] = new System.Windows.Forms.Label();
                this.lblSensors[i].AutoSize = true;
                this.lblSensors[i].Location = new System.Drawing.Point(12, 37 + i * 26);
                this.lblSensors[i].Text = "Датчик " + (i + 1).ToString("00", CultureInfo.InvariantCulture);
                this.Controls.Add(this.lblSensors[i]);

                this.nudCorrections[i] = new System.Windows.Forms.NumericUpDown();
                this.nudCorrections[i].DecimalPlaces = 2;
                this.nudCorrections[i].Increment = 0.01M;
                this.nudCorrections[i].Minimum = -327.68M;
                this.nudCorrections[i].Maximum = 327.67M;
                this.nudCorrections[i].Location = new System.Drawing.Point(100, 35 + i * 26);
                this.nudCorrections[i].Name = "nudCorrection" + (i + 1).ToString(CultureInfo.InvariantCulture);
                this.nudCorrections[i].Size = new System.Drawing.Size(80, 20);
                this.nudCorrections[i].TabIndex = i;
                this.Controls.Add(this.nudCorrections[i]);
            }
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(76, 300);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = sensorsCount;
            this.btnOk.Text = "Записать";
            this.Controls.Add(this.btnOk);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(157, 300);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = sensorsCount + 1;
            this.btnCancel.Text = "Отмена";
            this.Controls.Add(this.btnCancel);
            // 
            // SetCorrectionForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(310, 335);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ввод поправок";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
