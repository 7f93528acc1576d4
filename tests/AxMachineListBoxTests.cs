namespace AxSymbolIconLib.Tests
{
    using System;
    using System.Windows.Forms;
    using Xunit;

    public class AxMachineListBoxTests
    {
        [Fact]
        public void PropertiesThrowBeforeTheControlExists()
        {
            using (AxMachineListBox host = new AxMachineListBox())
            {
                AssertInvalidState("PropertyGet:NodeName", () => { string s = host.NodeName; });
                AssertInvalidState("PropertySet:NodeName", () => host.NodeName = "NODE1");
                AssertInvalidState("PropertyGet:MachineName", () => { string s = host.MachineName; });
                AssertInvalidState("PropertySet:MachineName", () => host.MachineName = "PUMP1");
                AssertInvalidState("PropertyGet:ControlObject", () => { object o = host.ControlObject; });
                AssertInvalidState("PropertyGet:NodeControl", () => { object o = host.NodeControl; });
                AssertInvalidState("PropertySet:NodeControl", () => host.NodeControl = null);
            }
        }

        private static void AssertInvalidState(string expected, Action access)
        {
            Assert.Equal(expected, Assert.Throws<AxHost.InvalidActiveXStateException>(access).ToString());
        }
    }
}
