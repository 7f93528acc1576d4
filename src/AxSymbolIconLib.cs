/*
 * Hosts an ActiveX machine list box as a Windows Forms control. AttachInterfaces stores the COM
 * object in ocx, and every property accessor then forwards to it, throwing
 * InvalidActiveXStateException while ocx is still null. CreateSink connects
 * AxMachineListBoxEventMulticaster to the control's event interface. When the control fires an
 * event, the multicaster builds an argument object, passes it to the parent's Raise method, and
 * copies the fields back into the by-ref COM arguments, so handlers can change what the control
 * receives. The argument classes for NodeListBox and SymbolTreeBox errors are declared here, but
 * nothing in this file raises them.
 */
namespace AxSymbolIconLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    
    /// <summary>
    /// The class ID matches the string passed to the base constructor; AxHost uses it to create the
    /// COM object.
    /// </summary>
    [AxHost.ClsidAttribute("{8ffd0e8f-5aa2-45d1-905f-6d0bc0578324}")]
    [DesignTimeVisibleAttribute(true)]
    [DefaultEventAttribute("OnlstMachineClick")]
    public class AxMachineListBox : AxHost
    {
        
        /// <summary>
        /// Stays null if AttachInterfaces has not run or its cast failed, which is why each
        /// accessor checks it first.
        /// </summary>
        private SymbolIconLib._MachineListBox ocx;
        
        /// <summary>
        /// Holding the sink in a field keeps it reachable while the connection point refers to it.
        /// </summary>
        private AxMachineListBoxEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Stays null if CreateSink failed. DetachSink then throws on Disconnect, and that
        /// exception is swallowed.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        public AxMachineListBox() : 
                base("8ffd0e8f-5aa2-45d1-905f-6d0bc0578324")
        {
        }
        
        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code,
        /// since it lives only in the COM object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027075)]
        public virtual string NodeName
        {
            get
            {
                if ((this.ocx == null))
                {
                    // The exception names the property and whether a get or a set was attempted,
                    // which helps when the control is used before its handle exists.
                    throw new AxHost.InvalidActiveXStateException("NodeName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NodeName;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NodeName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NodeName = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027074)]
        public virtual string MachineName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MachineName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MachineName;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MachineName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MachineName = value;
            }
        }
        
        /// <summary>
        /// Read-only and hidden from the property grid, because it exposes the underlying COM
        /// control object.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027073)]
        public virtual SymbolIconLib.MachineListBox ControlObject
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ControlObject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ControlObject;
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027072)]
        public virtual SymbolIconLib.NodeListBox NodeControl
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NodeControl", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NodeControl;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NodeControl", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NodeControl = value;
            }
        }
        
        /// <summary>
        /// These delegate fields hold the subscribers; the RaiseOn methods read them when COM
        /// events arrive.
        /// </summary>
        private __MachineListBox_OnlstMachineClickEventHandler onlstMachineClickHandler;
        
        private __MachineListBox_OnErrorEventHandler onErrorHandler;
        
        public event __MachineListBox_OnlstMachineClickEventHandler OnlstMachineClick
        {
            // Synchronized locks the instance, so concurrent add and remove calls cannot lose a
            // subscription during the read-modify-write of the delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onlstMachineClickHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onlstMachineClickHandler -= value;
            }
        }
        
        public event __MachineListBox_OnErrorEventHandler OnError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onErrorHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onErrorHandler -= value;
            }
        }
        
        /// <summary>
        /// Runs only after ocx is set, because the cookie needs the COM object. Any failure, such
        /// as a null ocx, is swallowed, and the control then raises no events.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxMachineListBoxEventMulticaster(this);
                // The interface type tells the cookie which source interface to connect; the
                // multicaster implements it.
                cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SymbolIconLib.__MachineListBox));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Breaks the COM connection so the control stops calling the multicaster.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // If the object does not support this interface, the cast throws and ocx stays
                // null, so later property use throws InvalidActiveXStateException.
                this.ocx = ((SymbolIconLib._MachineListBox)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// With no subscribers, the event is silently dropped and the argument object keeps its
        /// original values.
        /// </summary>
        internal void RaiseOnOnlstMachineClick(object sender, __MachineListBox_OnlstMachineClickEvent e)
        {
            if ((this.onlstMachineClickHandler != null))
            {
                this.onlstMachineClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnOnError(object sender, __MachineListBox_OnErrorEvent e)
        {
            if ((this.onErrorHandler != null))
            {
                this.onErrorHandler(sender, e);
            }
        }
    }

    public delegate void __MachineListBox_OnlstMachineClickEventHandler(object sender, __MachineListBox_OnlstMachineClickEvent e);

    /// <summary>
    /// The fields are public and writable so that handlers can change them; the multicaster copies
    /// the changes back to the COM caller.
    /// </summary>
    public class __MachineListBox_OnlstMachineClickEvent
    {
        public string sNodeName;
        public string sMachineName;
        public __MachineListBox_OnlstMachineClickEvent(string sNodeName, string sMachineName)
        {
            this.sNodeName = sNodeName;
            this.sMachineName = sMachineName;
        }
    }

    public delegate void __MachineListBox_OnErrorEventHandler(object sender, __MachineListBox_OnErrorEvent e);

    /// <summary>
    /// errNumber and the strings are passed through unchanged unless a handler edits them.
    /// </summary>
    public class __MachineListBox_OnErrorEvent
    {
        public string errSource;
        public int errNumber;
        public string errMessage;
        public __MachineListBox_OnErrorEvent(string errSource, int errNumber, string errMessage)
        {
            this.errSource = errSource;
            this.errNumber = errNumber;
            this.errMessage = errMessage;
        }
    }

    /// <summary>
    /// Same shape as the MachineListBox error arguments, but no code here constructs it.
    /// </summary>
    public delegate void __NodeListBox_OnErrorEventHandler(object sender, __NodeListBox_OnErrorEvent e);

    public class __NodeListBox_OnErrorEvent
    {
        public string errSource;
        public int errNumber;
        public string errMessage;
        public __NodeListBox_OnErrorEvent(string errSource, int errNumber, string errMessage)
        {
            this.errSource = errSource;
            this.errNumber = errNumber;
            this.errMessage = errMessage;
        }
    }

    /// <summary>
    /// Same shape again, for the symbol tree box error event.
    /// </summary>
    public delegate void __SymbolTreeBox_OnErrorEventHandler(object sender, __SymbolTreeBox_OnErrorEvent e);

    public class __SymbolTreeBox_OnErrorEvent
    {
        public string errSource;
        public int errNumber;
        public string errMessage;
        public __SymbolTreeBox_OnErrorEvent(string errSource, int errNumber, string errMessage)
        {
            this.errSource = errSource;
            this.errNumber = errNumber;
            this.errMessage = errMessage;
        }
    }
    
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the implemented source interface, not a
    /// generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxMachineListBoxEventMulticaster : SymbolIconLib.__MachineListBox
    {
        
        private AxMachineListBox parent;
        
        public AxMachineListBoxEventMulticaster(AxMachineListBox parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// The arguments are by ref, so edits travel back to the control. For example, if a handler
        /// sets e.sMachineName to "B", the control's sMachineName becomes "B" after this call.
        /// </summary>
        public virtual void OnlstMachineClick(ref string sNodeName, ref string sMachineName)
        {
            __MachineListBox_OnlstMachineClickEvent e = new __MachineListBox_OnlstMachineClickEvent(sNodeName, sMachineName);
            this.parent.RaiseOnOnlstMachineClick(this.parent, e);
            sNodeName = e.sNodeName;
            sMachineName = e.sMachineName;
        }
        
        /// <summary>
        /// The same round trip applies here: a handler that sets e.errNumber to 0 returns 0 to the
        /// control through the by-ref errNumber.
        /// </summary>
        public virtual void OnError(ref string errSource, ref int errNumber, ref string errMessage)
        {
            __MachineListBox_OnErrorEvent e = new __MachineListBox_OnErrorEvent(errSource, errNumber, errMessage);
            this.parent.RaiseOnOnError(this.parent, e);
            errSource = e.errSource;
            errNumber = e.errNumber;
            errMessage = e.errMessage;
        }
    }
}
