/* Stand-in for masterboard.dll, the laser box's driver. There is no box here: this keeps the
 * values that the program writes, answers the status of a scan as a box would, and tells of every
 * call on stderr, or in the file that MASTERBOARD_LOG names. MASTERBOARD_FIRMWARE sets the firmware
 * version it reports (10 when unset). Built into libmasterboard.so. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>

struct box
{
    unsigned char firmware;
    unsigned char status; /* 0 idle, 1 scanning, 0x80 scan stopped */
    int master_mode;
    unsigned integration_delay, binning_time, control_mode, scan_mode;
    int laser_delay[2], precharge, precharge_period, precharge_pulses, shot_freq, flash;
    int qswitch[2];
};

static void tell(const char *format, ...)
{
    const char *path = getenv("MASTERBOARD_LOG");
    FILE *log = path && *path ? fopen(path, "a") : NULL;
    va_list args;
    va_start(args, format);
    vfprintf(log ? log : stderr, format, args);
    va_end(args);
    if (log)
        fclose(log);
}

struct box *MB_GetMasterBoard(void)
{
    const char *firmware = getenv("MASTERBOARD_FIRMWARE");
    struct box *box = calloc(1, sizeof *box);
    box->firmware = firmware && *firmware ? (unsigned char)atoi(firmware) : 10;
    tell("MB_GetMasterBoard()\n");
    return box;
}

void MB_Close(struct box *box)
{
    tell("MB_Close()\n");
    free(box);
}

unsigned char MB_GetFirmwareVersion(struct box *box)
{
    tell("MB_GetFirmwareVersion() -> %u\n", box->firmware);
    return box->firmware;
}

int MB_SetMasterMode(struct box *box)
{
    box->master_mode = 1;
    tell("MB_SetMasterMode()\n");
    return 0;
}

int MB_SetIntegrationDelay(struct box *box, unsigned delay_microsec)
{
    box->integration_delay = delay_microsec;
    tell("MB_SetIntegrationDelay(%u)\n", delay_microsec);
    return 0;
}

int MB_SetLaserDelay(struct box *box, int delay_nanosec1, int delay_nanosec2)
{
    box->laser_delay[0] = delay_nanosec1;
    box->laser_delay[1] = delay_nanosec2;
    tell("MB_SetLaserDelay(%d, %d)\n", delay_nanosec1, delay_nanosec2);
    return 0;
}

int MB_SetMayaBinningTime(struct box *box, unsigned usec)
{
    box->binning_time = usec;
    tell("MB_SetMayaBinningTime(%u)\n", usec);
    return 0;
}

/* Mode 1 stops the scan; any other mode starts one, and the box stays busy until MB_StopScan. */
int MB_SetScanMode(struct box *box, unsigned mode, int precharge, int maya)
{
    box->scan_mode = mode;
    box->precharge = precharge;
    box->status = mode == 1 ? 0 : 1;
    tell("MB_SetScanMode(%u, %d, %d)\n", mode, precharge, maya);
    return 0;
}

int MB_StopScan(struct box *box)
{
    if (box->status != 0)
        box->status = 0x80;
    tell("MB_StopScan()\n");
    return 0;
}

unsigned char MB_QueryStatus(struct box *box)
{
    tell("MB_QueryStatus() -> 0x%x\n", box->status);
    return box->status;
}

int MB_SetControlMode(struct box *box, unsigned mode)
{
    box->control_mode = mode;
    tell("MB_SetControlMode(%u)\n", mode);
    return 0;
}

int MB_QSwitchEnable(struct box *box, int channel, int enabled)
{
    if (channel == 0 || channel == 1)
        box->qswitch[channel] = enabled;
    tell("MB_QSwitchEnable(%d, %d)\n", channel, enabled);
    return 0;
}

int MB_SetPrechargePulsePeriod(struct box *box, int period_microsec)
{
    box->precharge_period = period_microsec;
    tell("MB_SetPrechargePulsePeriod(%d)\n", period_microsec);
    return 0;
}

int MB_SetPrechargePulses(struct box *box, int count)
{
    box->precharge_pulses = count;
    tell("MB_SetPrechargePulses(%d)\n", count);
    return 0;
}

int MB_SetContinuousShotFreq(struct box *box, int freq)
{
    box->shot_freq = freq;
    tell("MB_SetContinuousShotFreq(%d)\n", freq);
    return 0;
}

int MB_SetContinuousFlash(struct box *box, int continuous_laser)
{
    box->flash = continuous_laser;
    tell("MB_SetContinuousFlash(%d)\n", continuous_laser);
    return 0;
}
