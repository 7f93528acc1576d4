/*
 * Drives the machine list box wrapper from the command line, taking a node name and then machine
 * names to click in turn. The wrapper is probed before a control is attached, then attached, wired
 * for events, used, and finally detached and disposed.
 */
namespace Example
{
    using System;
    using System.Windows.Forms;
    using AxSymbolIconLib;
    using SymbolIconLib;

    public static class Program
    {
        public static int Main(string[] args)
        {
            if ((args.Length == 0))
            {
                Console.WriteLine("usage: Example NODE MACHINE...");
                // With no node name there is nothing to set, so the program stops with 1; a full
                // run returns 0.
                return 1;
            }
            AxMachineListBox host = new AxMachineListBox();
            try
            {
                Console.WriteLine(host.NodeName);
            }
            catch (AxHost.InvalidActiveXStateException e)
            {
                // The wrapper refuses its properties until the control exists.
                Console.WriteLine("before the control exists: " + e);
            }
            MachineListBoxClass control = new MachineListBoxClass();
            ActiveXSite.Activate(host, control);
            // Clicks raised by the control reach the host's event handlers through this
            // multicaster, with the host as the sender.
            control.Advise(new AxMachineListBoxEventMulticaster(host));
            host.OnlstMachineClick += (sender, e) => Console.WriteLine("click: node " + e.sNodeName + ", machine " + e.sMachineName);
            host.NodeName = args[0];
            for (int i = 1; (i < args.Length); i++)
            {
                control.Click(args[i]);
                Console.WriteLine("MachineName: " + host.MachineName);
            }
            ActiveXSite.Deactivate(host);
            host.Dispose();
            return 0;
        }
    }
}
