// Stand-in: the USB driver's setup program. It installs nothing; it says that it ran and exits 0.
using System;

static class Program
{
    static int Main(string[] args)
    {
        Console.WriteLine("USBDriverSetup stand-in ran: no driver is installed on this machine.");
        return 0;
    }
}
