using System.Windows;

namespace CMD
{
    class Program
    {
        static void Main(string[] args)
        {
            // Run the command to open CMD
            OpenCMD();
        }

        private static void OpenCMD()
        {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            // The "runas" verb only takes effect through the shell, so this must stay true.
            startInfo.UseShellExecute = true;

            string comando = "sfc.exe /scannow";
            string comando2 = "DISM.exe /Online /Cleanup-Image /ScanHealth";

            startInfo.WorkingDirectory = @"C:\Windows\System32";    // CLI directory
            startInfo.FileName = "cmd.exe";
            startInfo.Verb = "runas";                               // Necessary admin mode
            // A single "&" makes cmd run DISM after sfc finishes, whatever sfc's exit code.
            startInfo.Arguments = "/K " + comando + "&" + comando2; // /K o /C per aprirlo chiuderlo dopo aver eseguito le operazioni
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

            // Declining the elevation prompt makes Start throw, which nothing here catches.
            System.Diagnostics.Process.Start(startInfo);
        }
    }
}
