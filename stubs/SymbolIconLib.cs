// Stand-in for the SymbolIconLib ActiveX control library, which is a registered Windows COM control
// and can't be had here: only the members that AxSymbolIconLib calls. MachineListBoxClass and
// NodeListBoxClass stand in for the controls themselves, and ActiveXSite for the container's part
// of AxHost that Mono leaves out off Windows, so that the wrapper's own code runs.
namespace SymbolIconLib
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    public interface _MachineListBox
    {
        string NodeName { get; set; }
        string MachineName { get; set; }
        MachineListBox ControlObject { get; }
        NodeListBox NodeControl { get; set; }
    }

    public interface MachineListBox : _MachineListBox
    {
    }

    public interface NodeListBox
    {
    }

    public interface __MachineListBox
    {
        void OnlstMachineClick(ref string sNodeName, ref string sMachineName);
        void OnError(ref string errSource, ref int errNumber, ref string errMessage);
    }

    public class MachineListBoxClass : MachineListBox
    {
        private List<__MachineListBox> sinks = new List<__MachineListBox>();

        public string NodeName { get; set; }

        public string MachineName { get; set; }

        public MachineListBox ControlObject
        {
            get { return this; }
        }

        public NodeListBox NodeControl { get; set; }

        /// <summary>
        /// Connects an event sink, as the control's connection point does on Windows.
        /// </summary>
        public void Advise(__MachineListBox sink)
        {
            this.sinks.Add(sink);
        }

        /// <summary>
        /// A click on a machine in the list: each sink may change the names, and the control keeps
        /// what comes back.
        /// </summary>
        public void Click(string machineName)
        {
            string nodeName = this.NodeName;
            foreach (__MachineListBox sink in this.sinks)
            {
                sink.OnlstMachineClick(ref nodeName, ref machineName);
            }
            this.NodeName = nodeName;
            this.MachineName = machineName;
        }

        public void RaiseError(ref string errSource, ref int errNumber, ref string errMessage)
        {
            foreach (__MachineListBox sink in this.sinks)
            {
                sink.OnError(ref errSource, ref errNumber, ref errMessage);
            }
        }
    }

    public class NodeListBoxClass : NodeListBox
    {
    }

    public static class ActiveXSite
    {
        private static readonly FieldInfo instance = typeof(AxHost).GetField("instance", BindingFlags.NonPublic | BindingFlags.Instance);

        public static void Activate(AxHost host, object control)
        {
            // GetOcx() reads Mono's private field instance, which CoCreateInstance fills on Windows.
            instance.SetValue(host, control);
            // Once the control exists, Windows attaches the host's interfaces and creates its sink.
            Call(host, "AttachInterfaces");
            Call(host, "CreateSink");
        }

        public static void Deactivate(AxHost host)
        {
            Call(host, "DetachSink");
            // Cleared before the host is disposed, since Mono's Dispose releases this field as a
            // COM object.
            instance.SetValue(host, null);
        }

        private static void Call(AxHost host, string method)
        {
            typeof(AxHost).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, null);
        }
    }
}
