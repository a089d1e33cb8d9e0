/*
 * Runs Form1 as the main window in a single-threaded apartment.
 */
using System;
using System.Windows.Forms;

namespace ScheduleViewer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
