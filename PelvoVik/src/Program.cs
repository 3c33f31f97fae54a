/*
 * Loads PelvoVikOptions, runs the main window until it closes, then saves the options back.
 */
using System;
using System.Windows.Forms;

namespace PelvoVik
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            PelvoVikOptions.Load();
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
            PelvoVikOptions.Save();
        }
    }
}
