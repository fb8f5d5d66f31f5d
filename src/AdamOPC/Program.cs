using System;
using System.IO;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    static class Program
    {
        // Opens the configuration file named by the first argument, else the seed beside the program.
        [STAThread]
        static void Main(string[] args)
        {
            string fileName = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AdamOPC.xml");
            Application.EnableVisualStyles();
            Application.Run(new FormMain(new CompMDB(fileName)));
        }
    }
}
