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
            Assert.Equal(26, getters.Count);
            foreach (MethodInfo getter in getters)
            {
                object shared = getter.ReturnType.GetMethod("getInstance").Invoke(null, null);
                Assert.NotNull(shared);
                Assert.Same(shared, getter.Invoke(advanced, null));
            }
        }

        [Fact]
        public void DisposeReleasesTheNativeInterface()
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("OCEANDIRECT_LOG", log);
            try
            {
                // Binning is the one controller that Advanced does not hand out, so no other
                // test creates it first.
                Binning binning = Binning.getInstance();
                string api = Regex.Match(File.ReadAllText(log), @"CreateBinningApi -> (\S+)").Groups[1].Value;
                Assert.NotEmpty(api);

                binning.Dispose();

                Assert.Contains("delete " + api + " (1)", File.ReadAllText(log));
            }
            finally
            {
                Environment.SetEnvironmentVariable("OCEANDIRECT_LOG", null);
                File.Delete(log);
            }
        }
    }
}
