using System.Linq;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Servo;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectHandsOutFeaturesAndDisconnectTakesThemBack()
        {
            using (var sensor = TestSensor.Connected())
            {
                Assert.Equal(ConnectionState.Connected, sensor.ConnectionState);
                Assert.NotNull(sensor.GetInterface<SsiServoBase>());
                Assert.Equal(9, sensor.ListSupportedInterfaceTypes().Count());

                sensor.Disconnect();

                Assert.Equal(ConnectionState.Disconnected, sensor.ConnectionState);
                Assert.Throws<NotConnectedException>(() => sensor.GetInterface<SsiServoBase>());
            }
        }
    }
}
