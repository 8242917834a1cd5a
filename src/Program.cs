/*
 * Starts the Windows Forms app: turns on visual styles, makes controls default to GDI text
 * rendering, then runs the message loop on frmWaveCutter.
 */
using System;
using System.Windows.Forms;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new frmWaveCutter());
        }
    }
}
