/*
 * Entry point: turns on visual styles and GDI-based text rendering, then runs a Startleiste form
 * as the main window until it is closed.
 */
using System;
using System.Windows.Forms;

namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    static class ProgramStartleiste
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Startleiste());
        }
    }
}
