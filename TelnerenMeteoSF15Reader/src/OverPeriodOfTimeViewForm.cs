/*
 * Read-only table form that lists archive readings, one row per reading: measurement time, device
 * number, state and then the ten temperatures.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Telneren.Meteo.SF15.HardLib;

namespace Telneren.Meteo.SF15.Reader
{
    /// <summary>
    /// Таблица показаний Архива за период: одна строка на показание.
    /// </summary>
    public class OverPeriodOfTimeViewForm : Form
    {
        public OverPeriodOfTimeViewForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Заполняет таблицу показаниями и показывает форму модально.
        /// </summary>
        public DialogResult ShowDialog(List<ThermometersReading> readings)
        {
            // Clearing first lets the same form instance be shown again without rows piling up.
            lvReadings.Items.Clear();
            // readings must not be null.
            foreach (ThermometersReading reading in readings)
            {
                ListViewItem item = new ListViewItem(reading.MeasurementTime.ToString());
                item.SubItems.Add(reading.DeviceNumber);
                // Only the parity of the state is shown: 4 gives Норма and 5 gives Ошибка.
                item.SubItems.Add((reading.DevState % 2 == 0) ? "Норма" : "Ошибка");
                foreach (Nullable<double> value in reading.Data)
                {
                    // A missing value is shown as N\A. Present values and the time use the current
                    // culture's formatting.
                    item.SubItems.Add((value != null) ? value.ToString() : "N\\A");
                }
                lvReadings.Items.Add(item);
            }
            return ShowDialog();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Three fixed columns plus ten temperature columns, matching the subitems added per row.
        /// </summary>
        private System.Windows.Forms.ListView lvReadings;

        private void InitializeComponent()
        {
            this.lvReadings = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvReadings
            // 
            this.lvReadings.Columns.Add("Время измерения", 120);
            this.lvReadings.Columns.Add("№ Прибора", 80);
            this.lvReadings.Columns.Add("Состояние", 80);
            for (int i = 1; i <= 10; i++)
            {
                this.lvReadings.Columns.Add("Т " + i.ToString("00", CultureInfo.InvariantCulture), 50);
            }
            this.lvReadings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvReadings.FullRowSelect = true;
            this.lvReadings.GridLines = true;
            this.lvReadings.View = System.Windows.Forms.View.Details;
            // 
            // OverPeriodOfTimeViewForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 300);
            this.Controls.Add(this.lvReadings);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Показания за период";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
