/*
 * Wraps a native board library behind static methods that share one handle, mb_handle, which
 * Connect sets and Close clears. Connect opens the board, rejects firmware below version 10 and
 * switches the board to master mode. Apart from WaitIdle, the public methods return without action
 * unless IsConnected holds. SetOptions and SetQSwitchDelay read PelvoVikOptions, turn its values
 * into board parameters and send them after WaitIdle has polled the board to an idle status.
 * StopScan and Reset end a timing sequence, and Reset also disables both Q-switch channels.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PelvoVik
{
    public class MasterBoard
    {
        /// <summary>
        /// Zero means no board, and IsConnected also rejects -1, so Connect stores whatever
        /// MB_GetMasterBoard returns and tests it afterwards.
        /// </summary>
        public static IntPtr mb_handle = IntPtr.Zero;

        // Import DLL functions
        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MB_GetMasterBoard();

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void MB_Close(IntPtr ptr);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetIntegrationDelay(IntPtr ptr, uint uDelayMicrosec);

        /// <summary>
        /// The two delays are signed, so SetQSwitchDelay can pass a negative value when a Q-switch
        /// delay is below the integration delay scaled by 1000.
        /// </summary>
        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetLaserDelay(IntPtr ptr, int uDelaynanosec1, int uDelaynanosec2);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetMayaBinningTime(IntPtr ptr, uint usec);

        /// <summary>
        /// Every call shown passes false for the last flag. The precharge argument is a pulse count
        /// that is forced to 0 when precharge is disabled.
        /// </summary>
        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetScanMode(IntPtr ptr, uint mode, int precharge, bool maya);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_StopScan(IntPtr ptr);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetMasterMode(IntPtr ptr);

        /// <summary>
        /// WaitIdle treats only 0 and 0x80 as idle; any other byte counts as busy.
        /// </summary>
        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern byte MB_QueryStatus(IntPtr ptr);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetControlMode(IntPtr ptr, uint mode);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_QSwitchEnable(IntPtr ptr, int channel, bool enabled);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetPrechargePulsePeriod(IntPtr ptr, int periodMicrosec);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetPrechargePulses(IntPtr ptr, int count);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetContinuousShotFreq(IntPtr ptr, int freq);

        /// <summary>
        /// Connect compares the returned byte with 10 to accept or reject the board.
        /// </summary>
        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern byte MB_GetFirmwareVersion(IntPtr ptr);

        [DllImport("masterboard.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MB_SetContinuousFlash(IntPtr ptr, bool continuousLaser);

        /// <summary>
        /// Check LIBS box and try conncetion
        /// </summary>
        /// <returns>Connection result</returns>
        public static bool Connect()
        {
            // A failed open leaves Zero or -1 in mb_handle, so IsConnected reports false and
            // Connect returns without touching the board.
            mb_handle = MB_GetMasterBoard();
            if (!IsConnected)
            {
                return false;
            }

            // If the firmware is too old, the user sees an error and Close resets the handle to
            // Zero, so the later guarded methods do nothing.
            byte fw = MB_GetFirmwareVersion(mb_handle);
            if (fw < 10)
            {
                MessageBox.Show(string.Format("The firmware version on the board is lower! ({0}<10)", fw), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
                return false;
            }

            // The return code of MB_SetMasterMode is ignored, so Connect reports success once the
            // handle and firmware checks pass.
            MB_SetMasterMode(mb_handle);

            return true;
        }

        /// <summary>
        /// Disconnect
        /// </summary>
        public static void Close()
        {
            // The guard means a second Close performs no second native close.
            if (!IsConnected)
            {
                return;
            }

            MB_Close(mb_handle);
            mb_handle = IntPtr.Zero;
        }

        /// <summary>
        /// Check LIBS box connection status
        /// </summary>
        public static bool IsConnected
        {
            get
            {
                // For example, a handle of 0x1234 counts as connected, while 0 or -1 does not.
                return (mb_handle != IntPtr.Zero) && (mb_handle != (IntPtr)(-1));
            }
        }

        /// <summary>
        /// Set Q-switch pulse delay parameters
        /// </summary>
        public static void SetQSwitchDelay()
        {
            if (!IsConnected)
            {
                return;
            }

            // Only a local copy is adjusted; the option itself is untouched and later feeds the
            // laser-delay formula unchanged. With cable One the value drops by 1 but never below
            // 1, so 179 becomes 178 and 0 becomes 1. For other cables the floor is 5, so 179
            // becomes 178, 6 becomes 5 and 3 becomes 5.
            uint integration_delay = PelvoVikOptions.integration_delay;
            if (PelvoVikOptions.cable == LaserCable.One)
            {
                integration_delay = integration_delay > 1 ? integration_delay - 1 : 1;
            }
            else
            {
                integration_delay = integration_delay >= 6 ? integration_delay - 1 : 5;
            }

            // New timing values are written only after the board reports idle.
            WaitIdle();
            MB_SetIntegrationDelay(mb_handle, integration_delay);
            // With no cable or one cable, both laser delays are sent as zero.
            if ((PelvoVikOptions.cable == LaserCable.None) || (PelvoVikOptions.cable == LaserCable.One))
            {
                MB_SetLaserDelay(mb_handle, 0, 0);
            }
            else
            {
                // The unadjusted integration delay is multiplied by 1000 and subtracted from each
                // Q-switch delay. With the defaults this gives 180000 - 179*1000 = 1000 per
                // channel. Without dual pulse, both channels receive the qswitch1 result.
                MB_SetLaserDelay(mb_handle, PelvoVikOptions.qswitch1_delay - (int)PelvoVikOptions.integration_delay * 1000,
                    (PelvoVikOptions.use_dual_pulse ? PelvoVikOptions.qswitch2_delay : PelvoVikOptions.qswitch1_delay) - (int)PelvoVikOptions.integration_delay * 1000);
            }

            // The binning time is sent after the delays, unchanged from the option.
            MB_SetMayaBinningTime(mb_handle, PelvoVikOptions.maya_binning_time);
        }

        /// <summary>
        /// Set scan mode
        /// </summary>
        /// <param name="mode"></param>
        public static void SetScanMode(uint mode)
        {
            if (!IsConnected)
            {
                return;
            }

            // The precharge count follows the same rule as SetOptions: 0 when precharge is
            // disabled.
            MB_SetScanMode(mb_handle, mode, PelvoVikOptions.precharge_enabled ? PelvoVikOptions.precharge_pulses : 0, false);
        }

        /// <summary>
        /// Wait till device is in idle state
        /// </summary>
        public static void WaitIdle()
        {
            // The loop returns only once an idle status is read. count is compared before it is
            // incremented, so the fifth non-idle poll is the first to send MB_StopScan, and a stop
            // is then sent on every further non-idle poll.
            int count = 0;
            while (true)
            {
                byte status = MB_QueryStatus(mb_handle);
                if ((status == 0) || (status == 0x80/*this is when the scan is really stopped*/))
                {
                    break;
                }
                if (count++ > 3)
                {
                    // Just stop the scan if it was not stop for a long time
                    MB_StopScan(mb_handle);
                }
            }
        }

        /// <summary>
        /// Set boards options
        /// </summary>
        public static void SetOptions()
        {
            if (!IsConnected)
            {
                return;
            }

            // None, and any value other than One or Two, maps to control mode 0.
            uint cable = 0;
            if (PelvoVikOptions.cable == LaserCable.One)
            {
                cable = 1;
            }
            else if (PelvoVikOptions.cable == LaserCable.Two)
            {
                cable = 2;
            }

            WaitIdle();
            MB_SetControlMode(mb_handle, cable);
            // This turns the flashlamp frequency into a period in microseconds by integer
            // division. For example, 20 Hz gives 50000 and 30 Hz gives 33333.
            MB_SetPrechargePulsePeriod(mb_handle, 1000000 / PelvoVikOptions.flashlamp_frequency);
            MB_SetPrechargePulses(mb_handle, PelvoVikOptions.precharge_enabled ? PelvoVikOptions.precharge_pulses : 0);
            MB_SetContinuousFlash(mb_handle, PelvoVikOptions.flashlamp_enabled);
        }

        /// <summary>
        /// Enable disable Q-switch
        /// </summary>
        /// <param name="enabled"></param>
        public static void EnableQSwitch(bool enabled)
        {
            if (!IsConnected)
            {
                return;
            }

            // Channels 0 and 1 are always switched together.
            MB_QSwitchEnable(mb_handle, 0, enabled);
            MB_QSwitchEnable(mb_handle, 1, enabled);
        }

        /// <summary>
        /// Stop timing sequency but leave flashlamp in running state
        /// </summary>
        public static void StopScan()
        {
            if (!IsConnected)
            {
                return;
            }

            // Unlike the configuration methods, this sends the stop without waiting for idle.
            MB_StopScan(mb_handle);
        }

        /// <summary>
        /// Stop any scan and disable Q-Switch
        /// </summary>
        public static void Reset()
        {
            if (!IsConnected)
            {
                return;
            }

            // Reset applies a fixed baseline: integration delay 1, zero laser delays and control
            // mode 2 (the value SetOptions uses for cable Two). It then disables both Q-switch
            // channels and sends scan mode 1 with no precharge pulses.
            WaitIdle();
            MB_SetIntegrationDelay(mb_handle, 1);
            MB_SetLaserDelay(mb_handle, 0, 0);
            MB_SetControlMode(mb_handle, 2);
            EnableQSwitch(false); // disable Q switch
            MB_SetScanMode(mb_handle, 1, 0, false); // stop scan
        }
    }
}
