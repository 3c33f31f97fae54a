/*
 * Keeps the application's settings in static fields with built-in defaults and persists them under
 * one per-user registry key. Load reads each named value that exists and keeps the current value
 * for any that is missing. Save writes every field back, storing booleans and the cable enum as
 * DWORD numbers and the two wavelengths and the serial as strings. MasterBoard reads these fields
 * when it configures the board, so stored values reach the board only if Load has run first.
 * WaitDelay busy-waits for averaging_delay milliseconds.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace PelvoVik
{
    class PelvoVikOptions
    {
        // Options parameters
        static public int clean_shot_count = 3, precharge_pulses = 0, flashlamp_frequency = 20, continuous_scan_frequency = 50, averaging_delay = 10;
        /// <summary>
        /// use_nlc and correlation_linearity start as true; every other flag on this line starts as
        /// false.
        /// </summary>
        static public bool clean_shot_enabled = false, precharge_enabled = false, flashlamp_enabled = false, use_dual_pulse = false, correlation_linearity = true, species_primary_line = false, use_edc = false, use_nlc = true;
        /// <summary>
        /// With None, SetOptions sends control mode 0 and SetQSwitchDelay sends zero laser delays.
        /// </summary>
        static public LaserCable cable = LaserCable.None;
        /// <summary>
        /// integration_delay goes to the board as the microsecond integration delay and is
        /// multiplied by 1000 when it is subtracted from the Q-switch delays.
        /// </summary>
        static public uint integration_delay = 179, integration_time = 500, averages = 1, boxcar = 0, shot_count = 1;
        /// <summary>
        /// These defaults pair with integration_delay 179 to give a 1000 laser delay on each
        /// channel.
        /// </summary>
        static public int qswitch1_delay = 180000, qswitch2_delay = 180000, species_peak = 100;
        static public uint maya_binning_time = 3526;
        static public double species_start_wavelength = 0, species_end_wavelength = 0;
        static public int species_width = 3;
        static public string last_units_serial = "";


        /// <summary>
        /// Load settings from registry
        /// </summary>
        public static void Load()
        {
            RegistryKey cu = Registry.CurrentUser;
            // CreateSubKey opens the key, or creates it when absent. On a first run the key is
            // empty and every field keeps its default.
            RegistryKey rk = cu.CreateSubKey(@"SOFTWARE\BridaRix\PelvoVik");

            object val = rk.GetValue("clean shot count");
            // This is a direct unbox, not a Convert call, so it needs the DWORD that Save writes.
            if (val != null) clean_shot_count = (int)val;
            val = rk.GetValue("clean shot enabled");
            // Convert.ToBoolean turns any nonzero stored DWORD into true.
            if (val != null) clean_shot_enabled = Convert.ToBoolean(val);
            val = rk.GetValue("precharge enabled");
            if (val != null) precharge_enabled = Convert.ToBoolean(val);
            val = rk.GetValue("precharge pulses");
            if (val != null) precharge_pulses = Convert.ToInt32(val);
            val = rk.GetValue("cable");
            // The boxed DWORD unboxes straight to LaserCable, and numbers outside its named
            // members are kept as they are.
            if (val != null) cable = (LaserCable)val;
            val = rk.GetValue("continuous scan frequency");
            if (val != null) continuous_scan_frequency = Convert.ToInt32(val);
            // Load and Save must use identical key names, including this spelling. Renaming one
            // side alone leaves the setting at its default after the next Load.
            val = rk.GetValue("flashamp frequency");
            if (val != null) flashlamp_frequency = Convert.ToInt32(val);
            val = rk.GetValue("flashamp enabled");
            if (val != null) flashlamp_enabled = Convert.ToBoolean(val);
            val = rk.GetValue("averaging delay");
            if (val != null) averaging_delay = Convert.ToInt32(val);
            val = rk.GetValue("integration_delay");
            if (val != null) integration_delay = Convert.ToUInt32(val);
            val = rk.GetValue("use dual pulse");
            if (val != null) use_dual_pulse = Convert.ToBoolean(val);
            val = rk.GetValue("qswitch1 delay");
            if (val != null) qswitch1_delay = Convert.ToInt32(val);
            val = rk.GetValue("qswitch2 delay");
            if (val != null) qswitch2_delay = Convert.ToInt32(val);
            val = rk.GetValue("maya binning time");
            if (val != null) maya_binning_time = Convert.ToUInt32(val);
            val = rk.GetValue("correlation linearity");
            if (val != null) correlation_linearity = Convert.ToBoolean(val);
            val = rk.GetValue("species start wavelength");
            if (val != null) species_start_wavelength = Convert.ToDouble(val);
            val = rk.GetValue("species end wavelength");
            if (val != null) species_end_wavelength = Convert.ToDouble(val);
            val = rk.GetValue("species width");
            if (val != null) species_width = Convert.ToInt32(val);
            val = rk.GetValue("species peak");
            if (val != null) species_peak = Convert.ToInt32(val);
            val = rk.GetValue("species primary line");
            if (val != null) species_primary_line = Convert.ToBoolean(val);
            val = rk.GetValue("integration time");
            if (val != null) integration_time = Convert.ToUInt32(val);
            // The check runs whether or not the value was stored. A stored 2000000 becomes 100000,
            // while 1000000 is kept.
            if (integration_time > 1000000)
                integration_time = 100000;
            val = rk.GetValue("averages");
            if (val != null) averages = Convert.ToUInt32(val);
            val = rk.GetValue("boxcar");
            if (val != null) boxcar = Convert.ToUInt32(val);
            val = rk.GetValue("use edc");
            if (val != null) use_edc = Convert.ToBoolean(val);
            val = rk.GetValue("use nlc");
            if (val != null) use_nlc = Convert.ToBoolean(val);
            val = rk.GetValue("shot count");
            if (val != null) shot_count = Convert.ToUInt32(val);
            val = rk.GetValue("units");
            // ToString accepts whatever registry kind is stored under "units".
            if (val != null) last_units_serial = val.ToString();
            // Both keys are closed only on this path, so an exception in a conversion above skips
            // these calls.
            rk.Close();
            cu.Close();
        }

        /// <summary>
        /// Save settings to registry
        /// </summary>
        public static void Save()
        {
            RegistryKey cu = Registry.CurrentUser;
            // This opens the same subkey that Load reads.
            RegistryKey rk = cu.CreateSubKey(@"SOFTWARE\BridaRix\PelvoVik");

            rk.SetValue("clean shot count", clean_shot_count, RegistryValueKind.DWord);
            // With the DWord kind, booleans are stored as 1 or 0, which Convert.ToBoolean reads
            // back.
            rk.SetValue("clean shot enabled", clean_shot_enabled, RegistryValueKind.DWord);
            rk.SetValue("precharge enabled", precharge_enabled, RegistryValueKind.DWord);
            rk.SetValue("precharge pulses", precharge_pulses, RegistryValueKind.DWord);
            // The enum is stored as its underlying number so that Load can unbox it directly.
            rk.SetValue("cable", cable, RegistryValueKind.DWord);
            rk.SetValue("continuous scan frequency", continuous_scan_frequency, RegistryValueKind.DWord);
            rk.SetValue("flashamp frequency", flashlamp_frequency, RegistryValueKind.DWord);
            rk.SetValue("flashamp enabled", flashlamp_enabled, RegistryValueKind.DWord);
            rk.SetValue("averaging delay", averaging_delay, RegistryValueKind.DWord);
            rk.SetValue("integration_delay", integration_delay, RegistryValueKind.DWord);
            rk.SetValue("use dual pulse", use_dual_pulse, RegistryValueKind.DWord);
            rk.SetValue("qswitch1 delay", qswitch1_delay, RegistryValueKind.DWord);
            rk.SetValue("qswitch2 delay", qswitch2_delay, RegistryValueKind.DWord);
            rk.SetValue("maya binning time", maya_binning_time, RegistryValueKind.DWord);
            rk.SetValue("correlation linearity", correlation_linearity, RegistryValueKind.DWord);
            // The only doubles are stored as text; Load parses them back.
            rk.SetValue("species start wavelength", species_start_wavelength.ToString(), RegistryValueKind.String);
            rk.SetValue("species end wavelength", species_end_wavelength.ToString(), RegistryValueKind.String);
            rk.SetValue("species width", species_width, RegistryValueKind.DWord);
            rk.SetValue("species peak", species_peak, RegistryValueKind.DWord);
            rk.SetValue("species primary line", species_primary_line, RegistryValueKind.DWord);
            rk.SetValue("integration time", integration_time, RegistryValueKind.DWord);
            rk.SetValue("averages", averages, RegistryValueKind.DWord);
            rk.SetValue("boxcar", boxcar, RegistryValueKind.DWord);
            rk.SetValue("use edc", use_edc, RegistryValueKind.DWord);
            rk.SetValue("use nlc", use_nlc, RegistryValueKind.DWord);
            rk.SetValue("shot count", shot_count, RegistryValueKind.DWord);
            // The serial is stored as a string and read back through ToString.
            rk.SetValue("units", last_units_serial, RegistryValueKind.String);

            rk.Close();
            cu.Close();
        }

        // Busy-wait for the averaging delay in milliseconds
        public static void WaitDelay()
        {
            // This spins on the calling thread without yielding. For example, averaging_delay 10
            // blocks for at least 10 ms, and 0 or a negative value returns after the first check.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            do
            {
            } while (sw.ElapsedMilliseconds < averaging_delay);
            sw.Stop();
        }
    }
}
