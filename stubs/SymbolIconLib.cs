// Stand-in for the SymbolIconLib ActiveX control library, which is a registered Windows COM control
// and can't be had here: only the members that AxSymbolIconLib calls.
namespace SymbolIconLib
{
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
}
