/*
 * Main window of the reader: it connects the menu and toolbar commands to a PortHandler, which
 * talks to the device, and to a DATAManager, which stores archive files. On load, the saved port
 * name and archive path are restored from Settings, and a dialog is opened for whichever one fails
 * its check. Each device command follows the same pattern. It sets the status label, calls
 * portHandler inside a try, shows any exception in a message box, and then sets the label back to
 * the ready text. A data read goes from the device, through the clock check, into the archive and
 * then into the parameter list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telneren.Meteo.SF15.Reader.Properties;
using Telneren.Meteo.SF15.HardLib;
using System.IO;

namespace Telneren.Meteo.SF15.Reader
{
    /// <summary>
    /// Главная форма Ридера.
    /// </summary>
    public partial class ReaderForm : Form
    {
        /// <summary>
        /// The single device handler that all commands share. Its PortName is set either in
        /// ReaderForm_Load or in SetNewPort, and it must be set before any command reaches the
        /// device.
        /// </summary>
        PortHandler portHandler = new PortHandler();        //  Объект, обрабатывающий запросы к устройству.
        /// <summary>
        /// The dialog forms are created once with the main form and reused each time they are
        /// opened, rather than being built per click.
        /// </summary>
        PortConfigForm portConfigForm = new PortConfigForm();
        SetCorrectionForm setCorrectionForm = new SetCorrectionForm();
        SetPeriodForm setPeriodForm = new SetPeriodForm();
        /// <summary>
        /// Holds the archive folder in DataPath, which ReaderForm_Load or SetNewPath assigns. It
        /// both saves new readings and reads them back for the period view.
        /// </summary>
        DATAManager DataManager = new DATAManager();

        public ReaderForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Устанавливает выбирает порт из доступных программной библиотекой.
        /// </summary>
        private void SetNewPort()
        {
            // Preselects the port saved last time, so that confirming the dialog without changes
            // keeps the current port.
            portConfigForm.SetCurrentPortName(Settings.Default.PortName);

            // A PortsNotFoundException raised while the dialog runs or while the port is applied
            // is caught below. With no port available the reader cannot work, so the application
            // is asked to close.
            try
            {
                DialogResult dr = portConfigForm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // The choice is applied to the handler at once and saved to Settings, so the
                    // next ReaderForm_Load tests this port. Cancel leaves both the handler and
                    // Settings unchanged.
                    portHandler.PortName = portConfigForm.PortName;

                    Settings.Default.PortName = portConfigForm.PortName;
                    Settings.Default.Save();
                }
            }
            catch (PortsNotFoundException pnfe)
            {
                MessageBox.Show(pnfe.Message, Resources.Attention);
                // Application.Exit asks all forms to close; the code after the call still returns
                // normally to the caller.
                Application.Exit();
            }
        }

        /// <summary>
        /// Устанавливает путь к месту размещения Архива.
        /// </summary>
        private void SetNewPath()
        {
            // The dialog opens at the folder saved last time.
            folderBrowserDialog1.SelectedPath = Settings.Default.DataPath;

            try
            {
                // Any exception from the dialog or the path assignment is treated like a missing
                // port: a message is shown and the application is asked to close.
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The path is given to DataManager first and saved to Settings afterwards, so
                    // an exception raised while it is assigned stops it from being saved.
                    DataManager.DataPath = folderBrowserDialog1.SelectedPath;

                    Settings.Default.DataPath = folderBrowserDialog1.SelectedPath;
                    Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Attention);
                Application.Exit();
            }
        }

        /// <summary>
        /// Запуск тестового набора.
        /// </summary>
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdStart();
        }

        /// <summary>
        /// Очистка внутренней памяти прибора.
        /// </summary>
        private void clearBuffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdClear();
        }

        #region Процедуры обработки событий внетрнней для приложения Ридер.
        
        /// <summary>
        /// Выполняет команду "Старт".
        /// </summary>
        private void CmdStart()
        {
            toolStripStatusLabel1.Text = "\"Старт\"";
            try
            {
                // Start is sent only after the user confirms, because starting a new measurement
                // discards the data held on the device.
                DialogResult dr = MessageBox.Show("Повторное измерение приведет к потере текущих данных.\r\nПодтвердите свой выбор.", "Внимание!", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    portHandler.Start();
                }

            }
            catch (RequestFiledException rfe)
            {
                MessageBox.Show(rfe.Message, Resources.Mistake);                    
            }
            catch (BadPacketException bpe)
            {
                MessageBox.Show(bpe.Message, Resources.Mistake);
            }
            catch
            {
                MessageBox.Show(Resources.IOException, Resources.Mistake);
            }

            toolStripStatusLabel1.Text = "Готов к работе.";
        }
        
        private void CmdClear()
        {
            toolStripStatusLabel1.Text = "Очистка пямяти.";

            try
            {
                // Clearing also needs confirmation, because it erases the stored readings from
                // device memory.
                DialogResult dr = MessageBox.Show("Очистка памяти приведет к потере текущих данных.\r\nПодтвердите свой выбор.", "Внимание!", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    portHandler.ClearBuff();
                }

            }
            catch (RequestFiledException rfe)
            {
                MessageBox.Show(rfe.Message, Resources.Mistake);
                // The error text shown here is replaced by the ready text once the method reaches
                // its last line.
                toolStripStatusLabel1.Text = rfe.Message;
            }
            catch (BadPacketException bpe)
            {
                MessageBox.Show(bpe.Message, Resources.Mistake);
                toolStripStatusLabel1.Text = bpe.Message;
            }
            catch
            {
                MessageBox.Show(Resources.IOException, Resources.Mistake);
            }

            toolStripStatusLabel1.Text = "Готов к работе.";
        }

        /// <summary>
        /// Выполняет команду "Запрос данных".
        /// </summary>
        private void CmdGetThermometersReading()
        {
            toolStripStatusLabel1.Text = "Чтение Данных.";

            try
            {
                // The readings are fetched first, and the device clock they carry is checked
                // before DataExist. The clock prompt therefore appears even when the device has no
                // data.
                thermometersReading = portHandler.GetThermometersReading();

                CheckDevClock(thermometersReading.CurDevTime);

                if (!thermometersReading.DataExist)                 // Если данные не считаны.
                {
                    MessageBox.Show(Resources.NoDevData, Resources.Attention);
                }
                else
                {
                    // The reading is archived before it is displayed. If SaveRegistration throws a
                    // DATAManagerException, the list keeps its previous values.
                    DataManager.SaveRegistration(thermometersReading);

                    // Invoke runs the update on the thread that owns the form. When called from a
                    // click handler it runs synchronously on that same thread.
                    this.Invoke((MethodInvoker)delegate()           //  Синхронизация потоков GUI и выполнения.
                    {
                        prmList.Items[0].SubItems[1].Text = thermometersReading.DeviceNumber;
                        // Only the parity of DevState is tested: an even value means normal and an
                        // odd value means error. For example, 4 gives "Норма" and 5 gives
                        // "Ошибка".
                        prmList.Items[1].SubItems[1].Text = (thermometersReading.DevState % 2 == 0) ? "Норма" : "Ошибка";
                        prmList.Items[2].SubItems[1].Text = thermometersReading.CurDevTime.ToString();

                        // Rows 0 to 2 hold the number, state and date, so Data[i] goes to row 3 +
                        // i. Data[0] fills "Температура 01", and Data[9] fills row 12, the last of
                        // the ten temperature rows.
                        for (int i = 0; i < thermometersReading.Data.Count; i++)        // Заполняем таблицу значений. 
                        {
                            if (thermometersReading.Data[i] != null)
                            {
                                prmList.Items[3 + i].SubItems[1].Text = thermometersReading.Data[i].ToString();
                            }
                            else
                            {
                                // A null entry, meaning no value for that thermometer, is shown as
                                // N\A so that an old value does not stay on screen.
                                prmList.Items[3 + i].SubItems[1].Text = "N\\A";
                            }
                        }
                    });
                }

                toolStripStatusLabel1.Text = "Готов к работе.";
            }
            catch (RequestFiledException rfe)
            {
                MessageBox.Show(rfe.Message, Resources.Mistake);
                toolStripStatusLabel1.Text = rfe.Message;
            } 
            catch (BadPacketException bpe)
            {
                MessageBox.Show(bpe.Message, Resources.Mistake);
                toolStripStatusLabel1.Text = bpe.Message;
            }
            catch (DATAManagerException DATAManagerEx)
            {
                MessageBox.Show(DATAManagerEx.Message, Resources.Mistake);
                toolStripStatusLabel1.Text = DATAManagerEx.Message;
            }
            catch
            {
                MessageBox.Show(Resources.IOException, Resources.Mistake);
                toolStripStatusLabel1.Text = "Запрос не выполнен.";
            }

            toolStripStatusLabel1.Text = "Готов к работе.";
        }

        /// <summary>
        /// Проверка системного времени и системных часов прибора.
        /// </summary>
        /// <param name="CurrentDevTime">Текущее время на приборе.</param>
        private void CheckDevClock(DateTime CurrentDevTime)
        {
            // The clock difference is taken as an absolute value. For example, device 12:00:00 and
            // PC 12:02:30 differ by 2:30, which is more than 2:00, so the user is asked. A
            // difference of exactly two minutes does not trigger the prompt.
            DateTime dtPC = DateTime.Now;          // Текущее время на ПК

            TimeSpan permissibleDifference = new TimeSpan(0, 2, 0);  // Допустимое расхождение времени на ПК и устройстве
            TimeSpan timeDifference;                                  // Расхождения времени на ПК и устройстве

            if (CurrentDevTime > dtPC)
            {
                timeDifference = CurrentDevTime - dtPC;
            }
            else
            {
                timeDifference = dtPC - CurrentDevTime;
            }

            if (timeDifference > permissibleDifference)          // Если расхождение больше допустимого.
            {
                DialogResult dr = MessageBox.Show("Расхождение с системными часами более 2-х минут, \r\nСкорректировать приборные часы?", "Внимание", MessageBoxButtons.OKCancel);

                if (dr == DialogResult.OK)
                {
                    // The clock is set only if the user agrees. The read then continues with the
                    // device time already captured in the reading.
                    CmdSetDevClock();
                }
            }
        }

        private void FillDataGrid()
        {
        }

        /// <summary>
        /// Синхронизирует время на устройстве с системным временем ПК.
        /// </summary>
        private void CmdSetDevClock()
        {
            toolStripStatusLabel1.Text = "Синхронизация часов.";
            
            try
            {
                // The PC time taken at the moment of this call is sent, so the delay of the
                // request itself is not accounted for.
                portHandler.SetDateTime(DateTime.Now);
            }
            catch (RequestFiledException rfe)
            {
                MessageBox.Show(rfe.Message, Resources.Mistake);
                toolStripStatusLabel1.Text = rfe.Message;
            }
            catch (BadPacketException bpe)
            {
                MessageBox.Show(bpe.Message, Resources.Mistake);
                toolStripStatusLabel1.Text = bpe.Message;
            }
            catch
            {
                MessageBox.Show(Resources.IOException, Resources.Mistake);
            }

           toolStripStatusLabel1.Text = "Готов к работе.";
        }
        #endregion

        #region Процедуры обработки событий пользовательского интерфейса (GUI).
        
        private void btnReadData_Click(object sender, EventArgs e)
        {
            CmdGetThermometersReading();
        }

        private void PortConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetNewPort();
        }

        private void настройкаПутиКФайламАрхиваToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetNewPath();
        }
        
        /// <summary>
        /// The port is checked before the path. Either check can open its setup dialog, and a
        /// failure inside that dialog can close the application.
        /// </summary>
        private void ReaderForm_Load(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = "Готов к работе";

            String Port = Settings.Default.PortName;
            // TestSelectedPort is called on the class itself. It decides whether the saved name is
            // accepted without asking the user.
            if (PortConfigForm.TestSelectedPort(Port))
            {
                portHandler.PortName = Port;
            }
            else
            {
                MessageBox.Show(Resources.DefaultPortFiled, Resources.Attention);
                SetNewPort();
            }

            String Path = Settings.Default.DataPath;
            // An invalid or missing saved path triggers a message and the folder dialog, in the
            // same way as the port check above.
            if (DataManager.CheckDataPath(Path))
            {
                DataManager.DataPath = Path;
            }
            else
            {
              MessageBox.Show(Resources.DefaultPathFiled, Resources.Attention);
              SetNewPath();
            }
        }

        private void timeSynchrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdSetDevClock();
        }

        private void readDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdGetThermometersReading();
        }

        private void SetCorrectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmdSetCorrections();
        }
        
        private void CmdSetCorrections()
        {
            toolStripStatusLabel1.Text = "Ввод поправок.";
            try
            {
                // The corrections currently on the device are read first so the dialog can show
                // them. If this read fails, the dialog is never opened.
                Corrections LastCorrections = portHandler.GetCorrections();
                setCorrectionForm.SetLastCorrections(LastCorrections);

                setCorrectionForm.ShowDialog();
                // New corrections are sent to the device only when the dialog closes with OK; any
                // other result leaves the device unchanged.
                if (setCorrectionForm.DialogResult == DialogResult.OK)
                {
                    portHandler.SetCorrection(setCorrectionForm.GetCorrections());
                }
            }
            catch (RequestFiledException rfe)
            {
                MessageBox.Show(rfe.Message, Resources.Mistake);
                toolStripStatusLabel1.Text = rfe.Message;
            }
            catch (BadPacketException bpe)
            {
                MessageBox.Show(bpe.Message, Resources.Mistake);
                toolStripStatusLabel1.Text = bpe.Message;
            }
            catch
            {
                MessageBox.Show(Resources.IOException, Resources.Mistake);
            }
            toolStripStatusLabel1.Text = "Готов к работе.";
        }

        /// <summary>
        /// Обработчик события "Нажата кнопка тулбара 'Просмотр за период'".
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The period is chosen in the reused dialog, and its start and end bounds are passed
            // unchanged to the archive reader.
            if (setPeriodForm.ShowDialog() == DialogResult.OK)          // Запрос параметров Периода    
            {
                List<ThermometersReading> DataPeriod = DataManager.ReadRegistration(setPeriodForm.StartOfPeriod, setPeriodForm.EndOfPeriod);
                
                // A null result means nothing is shown and no message appears.
                if (DataPeriod != null)
                {
                    OverPeriodOfTimeViewForm formOverPeriodOfTimeView = new OverPeriodOfTimeViewForm();

                    // This ShowDialog overload receives the readings directly. The view form is
                    // created for each click and disposed once it closes.
                    formOverPeriodOfTimeView.ShowDialog(DataPeriod);       // Показываем результат    
                    formOverPeriodOfTimeView.Dispose();
                }
            }
        }

        #endregion

        private void оПрограммеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about box is created for each call and disposed after it closes.
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
            aboutBox.Dispose();
        }

        private void вызовСправкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // HelpNamespace is set to Help.chm in InitializeComponent, a relative file name.
                // Any exception raised while opening it is reported with its own message.
                Help.ShowHelp(this, helpProvider.HelpNamespace);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

          }
    }
}
