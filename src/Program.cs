/*
 * Runs the main form in a single-threaded Windows Forms message loop.
 */
using System;
using System.Windows.Forms;

namespace PrecTempNS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new PrecTempMainForm());
        }
    }
}
