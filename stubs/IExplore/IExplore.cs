// Stand-in for Internet Explorer (iexplore.exe), which the program starts with an address to show a web
// page, a manual or a download link. There is no Internet Explorer here: the address goes to the desktop's
// own browser (xdg-open) where there is one, and is written to standard output in any case.
// Mono looks for iexplore.exe in the current folder, so the program is started from bin/.
using System;
using System.Diagnostics;

namespace IExplore
{
    public class Program
    {
        public static int Main(string[] args)
        {
            string address = string.Join(" ", args).Trim('"');
            Console.WriteLine("iexplore: " + address);
            try
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + address + "\"") { UseShellExecute = false });
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // No desktop browser on this machine: the address above is all there is to show.
            }
            return 0;
        }
    }
}
