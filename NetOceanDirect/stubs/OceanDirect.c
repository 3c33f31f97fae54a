/* Stand-in for the spectrometer's native SDK (OceanDirect). It is no driver: it hands out the
 * API objects that the C# wrapper asks for and frees them again, and it tells of every call on
 * stderr (or the file that OCEANDIRECT_LOG names), so a run shows what the wrapper asked of the
 * SDK. Built into libOceanDirect.so. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>

static void tell(const char *format, ...)
{
    const char *path = getenv("OCEANDIRECT_LOG");
    FILE *log = path && *path ? fopen(path, "a") : NULL;
    va_list args;
    va_start(args, format);
    vfprintf(log ? log : stderr, format, args);
    va_end(args);
    if (log)
        fclose(log);
}

/* Every API object is an opaque block; one byte is enough to give it an address of its own. */
#define CREATE_API(name)                                   \
    void *name(void)                                       \
    {                                                      \
        void *api = calloc(1, 1);                          \
        tell("OceanDirect: %s -> %p\n", #name, api);      \
        return api;                                        \
    }

CREATE_API(CreateAdvanceApi)
CREATE_API(CreateAutoNullingApi)
CREATE_API(CreateBackToBackApi)
CREATE_API(CreateBinningApi)
CREATE_API(CreateContinuousStrobeApi)
CREATE_API(CreateDataBufferApi)
CREATE_API(CreateDeviceAliasApi)
CREATE_API(CreateDeviceInformationApi)
CREATE_API(CreateDeviceRevisionApi)
CREATE_API(CreateEepromApi)
CREATE_API(CreateEthernetApi)
CREATE_API(CreateGpioApi)
CREATE_API(CreateIpv4AddressApi)
CREATE_API(CreateIrradCalibrApi)
CREATE_API(CreateLampApi)
CREATE_API(CreateLedActivityApi)
CREATE_API(CreateLightSourceApi)
CREATE_API(CreateNetworkConfigurationApi)
CREATE_API(CreateNonLinearityApi)
CREATE_API(CreateOpticalBenchApi)
CREATE_API(CreatePixelApi)
CREATE_API(CreateRawBusApi)
CREATE_API(CreateSerialPortApi)
CREATE_API(CreateSingleStrobeApi)
CREATE_API(CreateSpectrumAcquisitionControlApi)
CREATE_API(CreateTemperatureApi)
CREATE_API(CreateThermoElectricApi)
CREATE_API(CreateUserStringApi)

/* The SDK's sized operator delete, as Module1.delete(block, size) calls it. */
void delete(void *block, unsigned size)
{
    tell("OceanDirect: delete %p (%u)\n", block, size);
    free(block);
}
