// Stand-in for the native OceanDirect SDK's C++ types. The wrapper only ever holds pointers to
// them, so each is an empty struct; the objects themselves live in libOceanDirect.so (stubs/OceanDirect.c).
namespace oceandirect.api
{
    public struct Advance { }
    public struct AutoNullingAPI { }
    public struct BackToBackAPI { }
    public struct BinningAPI { }
    public struct ContinuousStrobeAPI { }
    public struct DHCPServerConfigurationAPI { }
    public struct DataBufferAPI { }
    public struct DeviceAliasAPI { }
    public struct DeviceInformationAPI { }
    public struct DeviceRevisionAPI { }
    public struct EepromAPI { }
    public struct EthernetAPI { }
    public struct GpioAPI { }
    public struct Ipv4AddressAPI { }
    public struct IrradCalibrAPI { }
    public struct LampAPI { }
    public struct LedActivityAPI { }
    public struct LightSourceAPI { }
    public struct NetworkConfigurationAPI { }
    public struct NonLinearityAPI { }
    public struct OceanDirectAPI { }
    public struct OpticalBenchAPI { }
    public struct PixelAPI { }
    public struct RawBusAPI { }
    public struct SerialPortAPI { }
    public struct SingleStrobeAPI { }
    public struct SpectrumAcquisitionControlAPI { }
    public struct TemperatureAPI { }
    public struct ThermoElectricAPI { }
    public struct UserStringAPI { }
}

namespace oceandirect
{
    public struct SpectrumWithMetadata { }
}

public enum FeatureId { }
