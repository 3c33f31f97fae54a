/*
 * Hands out one shared object that owns the native pointer from Module1.CreateAdvanceApi and
 * serves as the way in to the per-feature controllers. Each accessor just returns the result of
 * that type's static getInstance, so the controllers' lifetimes are kept apart from this object's:
 * disposing it releases only its own pointer and clears only its own static slot. Disposal runs
 * from AdvancedBase.Dispose into the override here. That override first forgets the shared
 * instance and then lets the base free the native pointer.
 */
using System;
using System.Runtime;

namespace NetOceanDirect
{
    /// <summary>
    /// Process-wide entry point that hands out the feature controllers. Each controller is itself a
    /// lazily created single instance, so every call returns the same object until it is disposed.
    /// </summary>
    public unsafe class Advanced : AdvancedBase
    {
        /// <summary>
        /// Holds the one shared instance, created on the first call to getInstance and kept until it
        /// is disposed.
        /// </summary>
        private static Advanced adv = null;
        /// <summary>
        /// The constructor is private, so getInstance is the only way to build one. The pointer
        /// from Module1.CreateAdvanceApi goes straight to AdvancedBase, which holds it from then
        /// on.
        /// </summary>
        private Advanced() : base(Module1.CreateAdvanceApi())
        {
        }
        /// <summary>
        /// Reached only from the disposing branch of Dispose, before the base deletes the native
        /// pointer.
        /// </summary>
        private void Dispose1()
        {
            // The next getInstance then creates a new instance instead of this released one.
            if (adv == this)
            {
                // The slot is cleared only while it still holds this object. If A is disposed,
                // getInstance builds B, and A is then disposed again, adv is B and stays as it is.
                adv = null;
            }
        }

        /// <summary>
        /// Returns the shared instance, building it only when the slot is null. That happens on the
        /// first call and again after a disposing Dispose has cleared the slot.
        /// </summary>
        public static Advanced getInstance()
        {
            if (adv == null)
            {
                // Constructing the instance calls Module1.CreateAdvanceApi, so a new native
                // interface is obtained each time this line runs.
                adv = new Advanced();
            }
            return adv;
        }


        /// <summary>
        /// Every accessor below has this same shape. It fetches the controller through that type's
        /// own getInstance and passes nothing from this object, so disposing this object leaves the
        /// returned controller untouched.
        /// </summary>
        public DeviceRevision DeviceRevisionController()
        {
            DeviceRevision deviceRevision = DeviceRevision.getInstance();
            // GC.KeepAlive(this) keeps this object reachable until the controller has been
            // fetched, so it cannot be collected partway through the call.
            GC.KeepAlive(this);
            return deviceRevision;
        }

        public ContinuousStrobe ContinuousStrobeController()
        {
            ContinuousStrobe cntStrobe = ContinuousStrobe.getInstance();
            GC.KeepAlive(this);
            return cntStrobe;
        }

        public SingleStrobe SingleStrobeController()
        {
            SingleStrobe singleStrobe = SingleStrobe.getInstance();
            GC.KeepAlive(this);
            return singleStrobe;
        }

        public ThermoElectric TECController()
        {
            ThermoElectric thermoElectric = ThermoElectric.getInstance();
            GC.KeepAlive(this);
            return thermoElectric;
        }

        public IrradCalibrate IrradianceController()
        {
            IrradCalibrate irradCalibrate = IrradCalibrate.getInstance();
            GC.KeepAlive(this);
            return irradCalibrate;
        }
        public Eeprom EepromController()
        {
            Eeprom eeprom = Eeprom.getInstance();
            GC.KeepAlive(this);
            return eeprom;
        }
        public Lamp LampController()
        {
            Lamp lamp = Lamp.getInstance();
            GC.KeepAlive(this);
            return lamp;
        }
        public LedActivity LedActivityController()
        {
            LedActivity led = LedActivity.getInstance();
            GC.KeepAlive(this);
            return led;
        }
        public LightSource LightSourceController()
        {
            LightSource lightSource = LightSource.getInstance();
            GC.KeepAlive(this);
            return lightSource;
        }
        public Temperature TemperatureController()
        {
            Temperature temperature = Temperature.getInstance();
            GC.KeepAlive(this);
            return temperature;
        }
        public DataBuffer DataBufferController()
        {
            DataBuffer dataBuffer = DataBuffer.getInstance();
            GC.KeepAlive(this);
            return dataBuffer;
        }
        public BackToBack BackToBackController()
        {
            BackToBack back = BackToBack.getInstance();
            GC.KeepAlive(this);
            return back;
        }
        public OpticalBench OpticalBenchController()
        {
            OpticalBench optical = OpticalBench.getInstance();
            GC.KeepAlive(this);
            return optical;
        }
        public RawBus RawBusController()
        {
            RawBus rawBus = RawBus.getInstance();
            GC.KeepAlive(this);
            return rawBus;
        }
        public NonLinearity NonLinearityController()
        {
            NonLinearity nonLinearity = NonLinearity.getInstance();
            GC.KeepAlive(this);
            return nonLinearity;
        }
        public Gpio GpioController()
        {
            Gpio gpio = Gpio.getInstance();
            GC.KeepAlive(this);
            return gpio;
        }
        public Ipv4Address Ipv4Controller()
        {
            Ipv4Address ipv4Address = Ipv4Address.getInstance();
            GC.KeepAlive(this);
            return ipv4Address;
        }
        public AutoNulling AutoNullingController()
        {
            AutoNulling autoNulling = AutoNulling.getInstance();
            GC.KeepAlive(this);
            return autoNulling;
        }
        public DeviceInformation DeviceInformationController()
        {
            DeviceInformation deviceInformation = DeviceInformation.getInstance();
            GC.KeepAlive(this);
            return deviceInformation;
        }
        public UserString UserStringController()
        {
            UserString userString = UserString.getInstance();
            GC.KeepAlive(this);
            return userString;
        }
        public DeviceAlias DeviceAliasController()
        {
            DeviceAlias deviceAlias = DeviceAlias.getInstance();
            GC.KeepAlive(this);
            return deviceAlias;
        }
        public SerialPort SerialPortController()
        {
            SerialPort serialPort = SerialPort.getInstance();
            GC.KeepAlive(this);
            return serialPort;
        }
        public Pixel PixelController()
        {
            Pixel pixel = Pixel.getInstance();
            GC.KeepAlive(this);
            return pixel;
        }
        public SpectrumAcquisitionControl SpectrumAcquisitionController()
        {
            SpectrumAcquisitionControl spectrumAcquisition = SpectrumAcquisitionControl.getInstance();
            GC.KeepAlive(this);
            return spectrumAcquisition;
        }
        public NetworkConfiguration NetworkConfigurationController()
        {
            NetworkConfiguration networkConfiguration = NetworkConfiguration.getInstance();
            GC.KeepAlive(this);
            return networkConfiguration;
        }
        public Ethernet EthernetController()
        {
            Ethernet ethernet = Ethernet.getInstance();
            GC.KeepAlive(this);
            return ethernet;
        }
        /// <summary>
        /// Called with true from the public Dispose, which afterwards suppresses finalization. The
        /// try/finally still lets the base free the native pointer if clearing the shared slot
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Dispose1();
                }
                finally
                {
                    // Runs after Dispose1, so by the time the native pointer is deleted,
                    // getInstance no longer hands out this instance.
                    base.Dispose(true);
                }
            }
            else
            {
                // The false branch skips Dispose1. The native pointer is released, but adv keeps
                // referring to this object.
                base.Dispose(false);
            }
        }
    }
}
