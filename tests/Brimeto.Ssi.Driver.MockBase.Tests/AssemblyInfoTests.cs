/*
 * Checks that the assembly holding MockSensorBase carries the expected company, product and
 * version attributes, so any change to that assembly metadata makes this test fail.
 */
using System;
using System.Reflection;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class AssemblyInfoTests
    {
        [Fact]
        public void TheLibraryCarriesTheProductInformation()
        {
            var assembly = typeof(MockSensorBase).Assembly;

            Assert.Equal("Brimeto Inc.", assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company);
            Assert.Equal("Brimeto Precision SDK", assembly.GetCustomAttribute<AssemblyProductAttribute>().Product);
            // All four version parts are compared, so a changed build or revision number fails the
            // test as well.
            Assert.Equal(new Version(2021, 0, 96, 22908), assembly.GetName().Version);
        }
    }
}
