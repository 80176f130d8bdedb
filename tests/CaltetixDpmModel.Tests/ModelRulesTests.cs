/*
 * Checks the model library's rules through its public helpers and constructors. These cover strict
 * and lenient enum reads, bar-separated MAC text and comma-separated IP text, and messages in the
 * embedded resource. They also cover the concrete types that model constructors and
 * ResourceFactory produce. Each test stands alone and shares no state.
 */
using System;
using System.Linq;
using System.Reflection;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Xunit;

namespace CaltetixDpmModel.Tests
{
    public class ModelRulesTests
    {
        [Theory]
        [InlineData(2, 2)]     // defined: PASSWORD
        [InlineData(99, 0)]    // undefined: the lenient read falls back to NONE (= NO)
        public void EnumReadIsStrictOrFallsBackToTheDefault(int wire, int lenient)
        {
            // The lenient overload is checked for both rows. Only the strict overload's behaviour
            // then differs between a defined and an undefined value.
            Assert.Equal(lenient, DataAccessHelper.ReadEnum(typeof(GuardParameterKind), wire, GuardParameterKind.NONE));
            // wire equals lenient only when the value is defined, so this picks the strict path:
            // return the value, or throw for 99.
            if (wire == lenient)
            {
                Assert.Equal(wire, DataAccessHelper.ReadEnum(typeof(GuardParameterKind), wire));
            }
            else
            {
                Assert.Throws<EnumValueNotDefindException>(() => DataAccessHelper.ReadEnum(typeof(GuardParameterKind), wire));
            }
        }

        [Theory]
        [InlineData("", 0)]
        [InlineData("00:11:22:33:44:55", 1)]
        [InlineData("AA|BB", 2)]
        [InlineData("AA||BB", 3)]
        public void MultiMacTextSplitsOnBarAndJoinsBack(string text, int count)
        {
            // Empty fields are kept. "AA||BB" gives three entries whose middle one joins back as
            // nothing, while "" gives no entries at all. Joining with bars reproduces the input
            // exactly.
            MacAddressInfo[] macs = DataAccessHelper.ReadMutilMAC(text);
            Assert.Equal(count, macs.Length);
            Assert.Equal(text, DataAccessHelper.GetMutilMacStirng(macs));
            Assert.All(macs, m => Assert.Equal(MacKind.GeneralMac, m.MacType));
        }

        [Fact]
        public void MacTypeAndIpListsKeepTheirSeparators()
        {
            MacAddressInfo[] macs = DataAccessHelper.ReadMutilMAC("AA|BB");
            // Changing only the second entry shows that each entry's MacKind number is written
            // after its value: GeneralMac gives 0 and PrimaryMac gives 2.
            macs[1].MacType = MacKind.PrimaryMac;
            Assert.Equal("AA0|BB2", DataAccessHelper.GetMutilMacTypeStirng(macs));
            // The text is split on the comma alone and not trimmed, so the second address keeps
            // its leading space.
            Assert.Equal(new[] { "10.0.0.1", " 10.0.0.2" }, DataAccessHelper.ReadMutilIP("10.0.0.1, 10.0.0.2"));
            Assert.Equal("a,b", DataAccessHelper.GetMutilIPStirng(new[] { "a", "b" }));
            // Null yields an empty array rather than throwing.
            Assert.Empty(DataAccessHelper.ReadMutilIP(null));
        }

        [Fact]
        public void EveryResourceMessageNameReadsItsTextFromTheEmbeddedResource()
        {
            // Collects every public string constant except EMPTY whose value has no resource text.
            // A new constant without a resource entry fails here with its name listed.
            var missing = typeof(ResourceMessages).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(string) && f.Name != "EMPTY")
                .Where(f => ResourceMessages.GetMessageFromResource((string)f.GetValue(null)) == null)
                .Select(f => f.Name).ToList();
            Assert.Empty(missing);
            // The MAC message is a format string with one placeholder.
            Assert.Equal("MAC: 00-11", string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), "00-11"));
            // SPLITCOLON separates a code from its text.
            Assert.Equal(new[] { "E456", "bad pw" }, "E456:bad pw".Split(ResourceMessages.SPLITCOLON));
        }

        [Fact]
        public void ModelObjectsAreBuiltWithTheExactTypesTheProtocolDispatchesOn()
        {
            var computer = new ComputerInfo();
            // The full name pins WeekDay to the model namespace, not just to a type with that
            // simple name.
            Assert.Equal("Caltetix.Dpm.Model.WeekDay", computer.WeekDay.GetType().FullName);
            Assert.IsType<MachineInfo>(computer.MachineInfo);
            // A new machine starts with empty strings, not null, for its primary MAC value and
            // communication IP.
            Assert.Equal("", computer.MachineInfo.PrimaryMACAddress.MacValue);
            Assert.Equal("", computer.MachineInfo.CommunicationIP);

            var scenario = new ScenarioInfo();
            Assert.IsType<ScenarioInfo>(ResourceFactory.CreateObject(typeof(IScenarioInfo)));
            Assert.IsType<HWInfo>(scenario.HwInfo);
            Assert.IsType<HotfixInfo>(scenario.HotfixInfo);
            // IKernelInfo has no mapping in the factory, so asking for it throws instead of
            // returning null.
            Assert.Throws<ArgumentException>(() => ResourceFactory.CreateObject(typeof(IKernelInfo)));
        }
    }
}
