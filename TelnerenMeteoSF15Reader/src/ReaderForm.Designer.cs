using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization;
using Telneren.Meteo.SF15.HardLib;


namespace Telneren.Meteo.SF15.Reader
{
    public partial class ReaderForm : Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem настройкаToolStripMenuItem;
        private ToolStripMenuItem PortConfigToolStripMenuItem;
        private ToolStripMenuItem действияToolStripMenuItem;
        private ToolStripMenuItem readDataToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem clearBuffToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem SetCorrectionToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem timeSynchrToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem startToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStripMenuItem настройкаПутиКФайламАрхиваToolStripMenuItem;
        private ListView prmList;
        private ColumnHeader columnParameter;
        private ColumnHeader columnValue;

        private ThermometersReading thermometersReading;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton3;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewItem listViewItem3 = new ListViewItem(new string[] {
            "№ Прибора",
            ""}, -1);
            ListViewItem listViewItem4 = new ListViewItem(new string[] {
            "Состояние",
            ""}, -1);
            ListViewItem listViewItem5 = new ListViewItem(new string[] {
            "Дата",
            ""}, -1);
            ListViewItem listViewItem6 = new ListViewItem(new string[] {
            "Температура 01",
            ""}, -1);
            ListViewItem listViewItem7 = new ListViewItem(new string[] {
            "Температура 02",
            ""}, -1);
            ListViewItem listViewItem8 = new ListViewItem(new string[] {
            "Температура 03",
            ""}, -1);
            ListViewItem listViewItem9 = new ListViewItem(new string[] {
            "Температура 04",
            ""}, -1);
            ListViewItem listViewItem10 = new ListViewItem(new string[] {
            "Температура 05",
            ""}, -1);
            ListViewItem listViewItem11 = new ListViewItem(new string[] {
            "Температура 06",
            ""}, -1);
            ListViewItem listViewItem12 = new ListViewItem(new string[] {
            "Температура 07",
            ""}, -1);
            ListViewItem listViewItem13 = new ListViewItem(new string[] {
            "Температура 08",
            ""}, -1);
            ListViewItem listViewItem14 = new ListViewItem(new string[] {
            "Температура 09",
            ""}, -1);
            ListViewItem listViewItem15 = new ListViewItem(new string[] {
            "Температура 10",
            ""}, -1);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.настройкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PortConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.настройкаПутиКФайламАрхиваToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.действияToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearBuffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.SetCorrectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.timeSynchrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.prmList = new System.Windows.Forms.ListView();
            this.columnParameter = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.справкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.вызовСправкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.оПрограммеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.настройкаToolStripMenuItem,
            this.действияToolStripMenuItem,
            this.справкаToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(474, 24);
            this.menuStrip1.TabIndex = 16;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // настройкаToolStripMenuItem
            // 
            this.настройкаToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PortConfigToolStripMenuItem,
            this.настройкаПутиКФайламАрхиваToolStripMenuItem});
            this.настройкаToolStripMenuItem.Name = "настройкаToolStripMenuItem";
            this.настройкаToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.настройкаToolStripMenuItem.Text = "Настройка";
            // 
            // PortConfigToolStripMenuItem
            // 
            this.PortConfigToolStripMenuItem.Name = "PortConfigToolStripMenuItem";
            this.PortConfigToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.PortConfigToolStripMenuItem.Text = "Настройка портов";
            this.PortConfigToolStripMenuItem.Click += new System.EventHandler(this.PortConfigToolStripMenuItem_Click);
            // 
            // настройкаПутиКФайламАрхиваToolStripMenuItem
            // 
            this.настройкаПутиКФайламАрхиваToolStripMenuItem.Name = "настройкаПутиКФайламАрхиваToolStripMenuItem";
            this.настройкаПутиКФайламАрхиваToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.настройкаПутиКФайламАрхиваToolStripMenuItem.Text = "Расположение архива";
            this.настройкаПутиКФайламАрхиваToolStripMenuItem.Click += new System.EventHandler(this.настройкаПутиКФайламАрхиваToolStripMenuItem_Click);
            // 
            // действияToolStripMenuItem
            // 
            this.действияToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readDataToolStripMenuItem,
            this.toolStripMenuItem1,
            this.clearBuffToolStripMenuItem,
            this.toolStripMenuItem3,
            this.SetCorrectionToolStripMenuItem,
            this.toolStripMenuItem2,
            this.timeSynchrToolStripMenuItem,
            this.toolStripMenuItem5,
            this.startToolStripMenuItem});
            this.действияToolStripMenuItem.Name = "действияToolStripMenuItem";
            this.действияToolStripMenuItem.Size = new System.Drawing.Size(80, 20);
            this.действияToolStripMenuItem.Text = "Управление";
            // 
            // readDataToolStripMenuItem
            // 
            this.readDataToolStripMenuItem.Name = "readDataToolStripMenuItem";
            this.readDataToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.readDataToolStripMenuItem.Text = "Прочитать данные";
            this.readDataToolStripMenuItem.Click += new System.EventHandler(this.readDataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(215, 6);
            // 
            // clearBuffToolStripMenuItem
            // 
            this.clearBuffToolStripMenuItem.Name = "clearBuffToolStripMenuItem";
            this.clearBuffToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.clearBuffToolStripMenuItem.Text = "Очистить память прибора";
            this.clearBuffToolStripMenuItem.Click += new System.EventHandler(this.clearBuffToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(215, 6);
            // 
            // SetCorrectionToolStripMenuItem
            // 
            this.SetCorrectionToolStripMenuItem.Name = "SetCorrectionToolStripMenuItem";
            this.SetCorrectionToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.SetCorrectionToolStripMenuItem.Text = "Ввести поправки";
            this.SetCorrectionToolStripMenuItem.Click += new System.EventHandler(this.SetCorrectionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(215, 6);
            // 
            // timeSynchrToolStripMenuItem
            // 
            this.timeSynchrToolStripMenuItem.Name = "timeSynchrToolStripMenuItem";
            this.timeSynchrToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.timeSynchrToolStripMenuItem.Text = "Синхронизировать часы";
            this.timeSynchrToolStripMenuItem.Click += new System.EventHandler(this.timeSynchrToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(215, 6);
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.startToolStripMenuItem.Text = "\"Start\"";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 281);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(474, 22);
            this.statusStrip1.TabIndex = 17;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Укажите папку для файлов Архива.";
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog1.Tag = "";
            // 
            // prmList
            // 
            this.prmList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.prmList.BackColor = System.Drawing.SystemColors.Control;
            this.prmList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.prmList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnParameter,
            this.columnValue});
            this.prmList.Dock = DockStyle.Fill;
            this.prmList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14,
            listViewItem15});
            this.prmList.Location = new System.Drawing.Point(0, 49);
            this.prmList.Name = "prmList";
            this.prmList.Size = new System.Drawing.Size(474, 232);
            this.prmList.TabIndex = 19;
            this.prmList.UseCompatibleStateImageBehavior = false;
            this.prmList.View = System.Windows.Forms.View.Details;
            // 
            // columnParameter
            // 
            this.columnParameter.Text = "Параметр";
            this.columnParameter.Width = 100;
            // 
            // columnValue
            // 
            this.columnValue.Text = "Значение";
            this.columnValue.Width = 120;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(474, 25);
            this.toolStrip1.TabIndex = 20;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Telneren.Meteo.SF15.Reader.Properties.Resources.import;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(124, 22);
            this.toolStripButton1.Text = "Прочитать данные";
            this.toolStripButton1.Click += new System.EventHandler(this.readDataToolStripMenuItem_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::Telneren.Meteo.SF15.Reader.Properties.Resources.paste;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(129, 22);
            this.toolStripButton3.Text = "Просмотр за период";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // справкаToolStripMenuItem
            // 
            this.справкаToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.вызовСправкиToolStripMenuItem,
            this.toolStripSeparator1,
            this.оПрограммеToolStripMenuItem});
            this.справкаToolStripMenuItem.Name = "справкаToolStripMenuItem";
            this.справкаToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.справкаToolStripMenuItem.Text = "Справка";
            // 
            // вызовСправкиToolStripMenuItem
            // 
            this.вызовСправкиToolStripMenuItem.Name = "вызовСправкиToolStripMenuItem";
            this.вызовСправкиToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.вызовСправкиToolStripMenuItem.Text = "Вызов справки";
            this.вызовСправкиToolStripMenuItem.Click += new System.EventHandler(this.вызовСправкиToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // оПрограммеToolStripMenuItem
            // 
            this.оПрограммеToolStripMenuItem.Name = "оПрограммеToolStripMenuItem";
            this.оПрограммеToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.оПрограммеToolStripMenuItem.Text = "О программе";
            this.оПрограммеToolStripMenuItem.Click += new System.EventHandler(this.оПрограммеToolStripMenuItem_Click);
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "Help.chm";
            // 
            // ReaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 303);
            this.Controls.Add(this.prmList);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "ReaderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Измеритель температуры почвы";
            this.Load += new System.EventHandler(this.ReaderForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStripMenuItem справкаToolStripMenuItem;
        private ToolStripMenuItem оПрограммеToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem вызовСправкиToolStripMenuItem;
        public HelpProvider helpProvider;

    }
}
