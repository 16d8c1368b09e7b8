/*
 * Modal dialog for choosing a serial port. When the form is first shown it lists the system's port
 * names, sorts them numerically and preselects the port passed to SetCurrentPortName, or else the
 * first one. Each selection stores the name in PortName and test-opens the port. OK is enabled
 * only when that open succeeds. Cancel puts the starting name back into PortName, so the caller
 * can read PortName after either button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;
using System.Globalization;


namespace Telneren.Meteo.SF15.HardLib
{
    public class PortConfigForm : System.Windows.Forms.Form
    {

        private System.ComponentModel.IContainer components;

        
        public string PortName                                  // ожидаемый COM-порт
        { 
            get                                                 
            {
                return portName;
            }
        }

        /// <summary>
        /// Call this before showing the form: the Shown handler uses it to pick the initial
        /// selection.
        /// </summary>
        public void SetCurrentPortName(string name)             // для установки имени текущего орта 
        {
            currentPortName = name;
        }


        //----------------------------------------

        private String portName;                                // имя порта задатое пользователем
        /// <summary>
        /// Copied back into portName on Cancel.
        /// </summary>
        private String currentPortName;                         // исходное имя порта. в случае отмины ввода остается его момянный значением.

        public PortConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty port list raises PortsNotFoundException. Any other failure, such as a port name
        /// the comparer cannot parse, is also reported as PortsNotFoundException.
        /// </summary>
        private void PortConfigForm_Shown(object sender, EventArgs e)
        {
            List<String> comPortNames = new List<string>();
            try
            {
                comPortNames.AddRange(SerialPort.GetPortNames());
                if (comPortNames.Count <= 0)
                    throw new PortsNotFoundException();
                comPortNames.Sort(ComparePortNames);
                cbPortNames.Items.Clear();
                cbPortNames.Items.AddRange(comPortNames.ToArray());
                // FindString matches the first item that starts with the given text, ignoring
                // case. With no match the first port is chosen. Setting SelectedIndex raises
                // SelectedIndexChanged, which fills portName and tests the port.
                int index = cbPortNames.FindString(currentPortName);
                if (index >= 0)
                    cbPortNames.SelectedIndex = index;
                else
                    cbPortNames.SelectedIndex = 0;
            }
            catch (PortsNotFoundException)
            {
                throw;
            }
            catch
            {
                throw new PortsNotFoundException();
            }

        }

        /// <summary>
        /// A port passes only if it can be opened and closed right now. Any exception, such as the
        /// port being in use or the name being invalid, yields false.
        /// </summary>
        public static bool TestSelectedPort(String portName)                                // проверка готовности порта
        {
            try
            {
                SerialPort port = new SerialPort(portName);
                port.Open();
                port.Close();
            }
            catch 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Nulls sort first. Names are ordered by length first, then by the number after the first
        /// three characters. For example, "COM2" (length 4) comes before "COM10" (length 5), and
        /// "COM3" comes before "COM7" because 3 &lt; 7. A suffix that is not a decimal number makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private static int ComparePortNames(String x, String y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;
                return -1;
            }
            if (y == null)
                return 1;
            int res = x.Length.CompareTo(y.Length);
            if (res != 0)
                return res;

            int firstX = Convert.ToInt32(x.Substring(3, x.Length - 3), CultureInfo.InvariantCulture);
            int firstY = Convert.ToInt32(y.Substring(3, y.Length - 3), CultureInfo.InvariantCulture);

            return firstX.CompareTo(firstY);
        }
                
        /// <summary>
        /// Each selection change re-tests the port, so the OK button follows the latest choice.
        /// </summary>
        private void cbPortNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            portName = cbPortNames.SelectedItem.ToString();
            SetControlsByTestPort(TestSelectedPort(portName));

        }

        private void SetControlsByTestPort(bool flag)                                       
        {
            if (flag == true)
            {
                lblPortSate.ForeColor = Color.Black;
                lblPortSate.Text = "Свободен";
                btnOk.Enabled = true;
            }
            else
            {
                lblPortSate.ForeColor = Color.Red;
                lblPortSate.Text = "Порт недоступен";
                btnOk.Enabled = false;
            }

        }

        /// <summary>
        /// Setting DialogResult closes a modal form; portName keeps the tested selection.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // PortName then reports the name the dialog started with.
            portName = currentPortName;
            DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPortNames;
        private System.Windows.Forms.Label lblPortSate;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;

        // Освободить все используемые ресурсы.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that wires Shown and the combo-box and button events to the handlers
        /// above. ControlBox is false, so the title bar has no close button and the two buttons
        /// close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbPortNames = new System.Windows.Forms.ComboBox();
            this.lblPortSate = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Выберите порт из списка.";
            // 
            // cbPortNames
            // 
            this.cbPortNames.FormattingEnabled = true;
            this.cbPortNames.Location = new System.Drawing.Point(14, 19);
            this.cbPortNames.Name = "cbPortNames";
            this.cbPortNames.Size = new System.Drawing.Size(88, 21);
            this.cbPortNames.TabIndex = 1;
            this.cbPortNames.SelectedIndexChanged += new System.EventHandler(this.cbPortNames_SelectedIndexChanged);
            // 
            // lblPortSate
            // 
            this.lblPortSate.AutoSize = true;
            this.lblPortSate.Location = new System.Drawing.Point(108, 22);
            this.lblPortSate.Name = "lblPortSate";
            this.lblPortSate.Size = new System.Drawing.Size(139, 13);
            this.lblPortSate.TabIndex = 2;
            this.lblPortSate.Text = "Состояние не определено";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(12, 93);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(186, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Принять изменения";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(204, 93);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbPortNames);
            this.groupBox1.Controls.Add(this.lblPortSate);
            this.groupBox1.Location = new System.Drawing.Point(12, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(266, 54);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // PortConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 124);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PortConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройка порта";
            this.Shown += new System.EventHandler(this.PortConfigForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
