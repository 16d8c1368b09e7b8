/*
 * Entry point that enables visual styles and text-rendering defaults before any window exists,
 * then runs the message loop with ReaderForm as the main form.
 */
using System;
using System.Windows.Forms;

namespace Telneren.Meteo.SF15.Reader
{
    static class Program
    {
        /// <summary>
        /// Точка входа Ридера.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ReaderForm());
        }
    }
}
