/*
 * Starts the Windows Forms application with visual styles and runs MainForm until it closes.
 */
namespace FilmInfoMaker
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
