/*
 * Fetches Advanced and 27 controller getters, prints whether two calls of each return the same
 * object, then disposes every controller and finally Advanced.
 */
using System;
using NetOceanDirect;

namespace Example
{
    /// <summary>
    /// Takes every feature controller that Advanced hands out, shows that each is shared, and
    /// releases them all.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            Advanced advanced = Advanced.getInstance();
            Console.WriteLine("Advanced shared: " + ReferenceEquals(advanced, Advanced.getInstance()));

            // Method groups become delegates, so nothing is fetched until a delegate is invoked;
            // the last entry is the static Binning.getInstance.
            var controllers = new Func<IDisposable>[]
            {
                advanced.DeviceRevisionController, advanced.ContinuousStrobeController, advanced.SingleStrobeController,
                advanced.TECController, advanced.IrradianceController, advanced.EepromController,
                advanced.LampController, advanced.LedActivityController, advanced.LightSourceController,
                advanced.TemperatureController, advanced.DataBufferController, advanced.BackToBackController,
                advanced.OpticalBenchController, advanced.RawBusController, advanced.NonLinearityController,
                advanced.GpioController, advanced.Ipv4Controller, advanced.AutoNullingController,
                advanced.DeviceInformationController, advanced.UserStringController, advanced.DeviceAliasController,
                advanced.SerialPortController, advanced.PixelController, advanced.SpectrumAcquisitionController,
                advanced.NetworkConfigurationController, advanced.EthernetController, Binning.getInstance,
            };
            foreach (var get in controllers)
            {
                IDisposable controller = get();
                // Calling the getter again makes the flag True only when both calls yield one
                // reference.
                Console.WriteLine("{0} shared: {1}", controller.GetType().Name, ReferenceEquals(controller, get()));
            }

            // Getters are called again here; for wrappers like AutoNulling, Dispose clears the
            // static field, so a later getInstance would create a new instance.
            foreach (var get in controllers)
            {
                get().Dispose();
            }
            advanced.Dispose();
            // Length counts the 27 entries, not distinct objects.
            Console.WriteLine("Released {0} controllers and Advanced.", controllers.Length);
        }
    }
}
