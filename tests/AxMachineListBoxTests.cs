/*
 * Checks the ActiveX wrapper around the machine list box. Until the host is activated on a
 * MachineListBoxClass, every property throws an invalid-state exception naming the accessor;
 * afterwards values set on either side are seen on the other. Event handlers get the host as
 * sender, and changes they make to the arguments flow back to the control.
 */
namespace AxSymbolIconLib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SymbolIconLib;
    using Xunit;

    public class AxMachineListBoxTests
    {
        [Fact]
        public void PropertiesThrowBeforeTheControlExists()
        {
            using (AxMachineListBox host = new AxMachineListBox())
            {
                // Each accessor reports itself as PropertyGet or PropertySet followed by the
                // property name, so a wrong message points at the exact member.
                AssertInvalidState("PropertyGet:NodeName", () => { string s = host.NodeName; });
                AssertInvalidState("PropertySet:NodeName", () => host.NodeName = "NODE1");
                AssertInvalidState("PropertyGet:MachineName", () => { string s = host.MachineName; });
                AssertInvalidState("PropertySet:MachineName", () => host.MachineName = "PUMP1");
                AssertInvalidState("PropertyGet:ControlObject", () => { object o = host.ControlObject; });
                AssertInvalidState("PropertyGet:NodeControl", () => { object o = host.NodeControl; });
                AssertInvalidState("PropertySet:NodeControl", () => host.NodeControl = null);
            }
        }

        [Fact]
        public void PropertiesReachTheControlBothWays()
        {
            MachineListBoxClass control = new MachineListBoxClass();
            WithHost(control, host =>
            {
                host.NodeName = "NODE1";
                host.MachineName = "PUMP1";
                // Joining both values into one string checks them in a single assertion, and the
                // second pair of writes proves the host reads what was set on the control
                // directly.
                Assert.Equal("NODE1/PUMP1", control.NodeName + "/" + control.MachineName);
                control.NodeName = "NODE2";
                control.MachineName = "PUMP2";
                Assert.Equal("NODE2/PUMP2", host.NodeName + "/" + host.MachineName);
                Assert.Same(control, host.ControlObject);
                NodeListBoxClass nodes = new NodeListBoxClass();
                host.NodeControl = nodes;
                Assert.Same(nodes, host.NodeControl);
            });
        }

        [Fact]
        public void OnlstMachineClickReachesTheHandlerAndReturnsItsChanges()
        {
            MachineListBoxClass control = new MachineListBoxClass();
            WithHost(control, host =>
            {
                control.Advise(new AxMachineListBoxEventMulticaster(host));
                List<string> clicks = new List<string>();
                __MachineListBox_OnlstMachineClickEventHandler handler = (sender, e) =>
                {
                    Assert.Same(host, sender);
                    clicks.Add(e.sNodeName + "/" + e.sMachineName);
                    // The handler's change to the machine name is expected to come back to the
                    // control, so after PUMP2 the host reports PUMP2-A instead of PUMP2.
                    e.sMachineName = e.sMachineName + "-A";
                };
                host.OnlstMachineClick += handler;
                host.NodeName = "NODE1";
                control.Click("PUMP1");
                control.Click("PUMP2");
                Assert.Equal(new[] { "NODE1/PUMP1", "NODE1/PUMP2" }, clicks);
                Assert.Equal("PUMP2-A", host.MachineName);
                host.OnlstMachineClick -= handler;
                // With the handler removed nothing appends to the list and nothing rewrites the
                // name, so the click leaves PUMP3 unchanged.
                control.Click("PUMP3");
                Assert.Equal(2, clicks.Count);
                Assert.Equal("PUMP3", host.MachineName);
            });
        }

        [Fact]
        public void OnErrorReachesTheHandlerAndReturnsItsChanges()
        {
            MachineListBoxClass control = new MachineListBoxClass();
            WithHost(control, host =>
            {
                control.Advise(new AxMachineListBoxEventMulticaster(host));
                host.OnError += (sender, e) =>
                {
                    Assert.Same(host, sender);
                    Assert.Equal("lstMachine/7/no node", e.errSource + "/" + e.errNumber + "/" + e.errMessage);
                    e.errSource = "handler";
                    e.errNumber = 0;
                    e.errMessage = "handled";
                };
                string source = "lstMachine";
                int number = 7;
                string message = "no node";
                // The three values are passed by ref so the handler's replacements are visible
                // here once RaiseError returns.
                control.RaiseError(ref source, ref number, ref message);
                Assert.Equal("handler/0/handled", source + "/" + number + "/" + message);
            });
        }

        [Fact]
        public void ActivatingOnAnotherObjectLeavesThePropertiesInvalid()
        {
            // A plain object is not a MachineListBoxClass, so activation leaves the wrapper
            // without a control and reads still throw.
            WithHost(new object(), host => AssertInvalidState("PropertyGet:NodeName", () => { string s = host.NodeName; }));
        }

        private static void WithHost(object control, Action<AxMachineListBox> body)
        {
            AxMachineListBox host = new AxMachineListBox();
            ActiveXSite.Activate(host, control);
            try
            {
                body(host);
            }
            finally
            {
                // Runs even when the body's assertion throws, so each test detaches and disposes
                // its own host and none leaks into the next.
                ActiveXSite.Deactivate(host);
                host.Dispose();
            }
        }

        private static void AssertInvalidState(string expected, Action access)
        {
            // Compares the exception's ToString with the expected accessor name, so the text must
            // match exactly.
            Assert.Equal(expected, Assert.Throws<AxHost.InvalidActiveXStateException>(access).ToString());
        }
    }
}
