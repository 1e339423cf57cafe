/*
 * Turns on visual styles and GDI-based text rendering for controls, then runs the message loop
 * with FormMain as the main window until that window closes.
 */
using System;
using System.Windows.Forms;

namespace SlideMax
{
    /// <summary>
    /// エントリポイントの保持
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
