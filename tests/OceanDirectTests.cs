/*
 * Checks the OceanDirect wrapper's shared controllers. Advanced and each controller it returns
 * must be the same objects as their static getInstance results. Disposing a controller must
 * release its native interface once and stop it being the shared instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using NetOceanDirect;
using Xunit;

namespace Tests
{
    public class OceanDirectTests
    {
        [Fact]
        public void EveryControllerFromAdvancedIsTheSharedInstance()
        {
            Advanced advanced = Advanced.getInstance();
            Assert.Same(advanced, Advanced.getInstance());

            var getters = typeof(Advanced).GetMethods().Where(m => m.Name.EndsWith("Controller")).ToList();
            // Reflection finds every public method whose name ends in Controller. The count of 26
            // fails the test if one is added or removed.
            Assert.Equal(26, getters.Count);
            foreach (MethodInfo getter in getters)
            {
                object shared = getter.ReturnType.GetMethod("getInstance").Invoke(null, null);
                Assert.NotNull(shared);
                // Same rather than Equal, so the getter must return that exact object.
                Assert.Same(shared, getter.Invoke(advanced, null));
            }
        }

        [Fact]
        public void DisposeReleasesTheNativeInterface()
        {
            string log = Path.GetTempFileName();
            // While this variable is set, the native layer writes its calls to the log. The
            // finally block clears the variable and deletes the file.
            Environment.SetEnvironmentVariable("OCEANDIRECT_LOG", log);
            try
            {
                // Binning is the one controller that Advanced does not hand out, so no other
                // test creates it first.
                Binning binning = Binning.getInstance();
                // This captures the interface value logged on creation, so its delete entry can be
                // matched below.
                string api = Regex.Match(File.ReadAllText(log), @"CreateBinningApi -> (\S+)").Groups[1].Value;
                Assert.NotEmpty(api);

                binning.Dispose();
                // A second Dispose must not release it again.
                binning.Dispose();

                // Released once, and the next caller gets a new controller instead of the released one.
                Assert.Equal(1, File.ReadAllLines(log).Count(line => line == "OceanDirect: delete " + api + " (1)"));
                Assert.NotSame(binning, Binning.getInstance());
                // The other controllers must follow the same dispose rule.
                foreach (Type type in new[] { typeof(Gpio), typeof(DataBuffer), typeof(DeviceRevision), typeof(Eeprom), typeof(IrradCalibrate), typeof(Lamp) })
                {
                    var controller = (IDisposable)type.GetMethod("getInstance").Invoke(null, null);
                    controller.Dispose();
                    controller.Dispose();
                    Assert.NotSame(controller, type.GetMethod("getInstance").Invoke(null, null));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("OCEANDIRECT_LOG", null);
                File.Delete(log);
            }
        }
    }
}
