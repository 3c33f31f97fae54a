/*
 * Drives the laser box's MasterBoard through the main window's menu handlers and its static
 * methods, then checks the exact calls the box logged. Each test points MASTERBOARD_LOG at its own
 * temporary file and sets the options that the expected calls depend on. Received reads and
 * empties that log, so each assertion sees only the calls made since the previous read.
 * MasterBoard keeps its connection in static state, so Dispose closes it after every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelvoVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MasterBoard on the stand-in box, reading what the box received from its log.
    /// </summary>
    public class MasterBoardTests : IDisposable
    {
        private readonly string log = Path.GetTempFileName();

        public MasterBoardTests()
        {
            // This is set before any Connect, so the box writes its calls into this test's file.
            Environment.SetEnvironmentVariable("MASTERBOARD_LOG", log);
            // Fixed option values keep the expected sequences stable. With these values,
            // connecting sends control mode 2, precharge period 50000 with 4 pulses, continuous
            // flash 1, and laser delays of 1000, 1000.
            PelvoVikOptions.cable = LaserCable.Two;
            PelvoVikOptions.integration_delay = 179;
            PelvoVikOptions.qswitch1_delay = 180000;
            PelvoVikOptions.qswitch2_delay = 185000;
            PelvoVikOptions.use_dual_pulse = false;
            PelvoVikOptions.maya_binning_time = 3526;
            PelvoVikOptions.flashlamp_frequency = 20;
            PelvoVikOptions.flashlamp_enabled = true;
            PelvoVikOptions.precharge_enabled = true;
            PelvoVikOptions.precharge_pulses = 4;
        }

        public void Dispose()
        {
            // Close runs even when a test fails, so an open connection cannot carry over into the
            // next test.
            MasterBoard.Close();
            Environment.SetEnvironmentVariable("MASTERBOARD_LOG", null);
            // Clearing this keeps later connects on the default firmware, which reports 10 and is
            // accepted.
            Environment.SetEnvironmentVariable("MASTERBOARD_FIRMWARE", null);
            File.Delete(log);
        }

        /// <summary>
        /// The calls the box received since the last look.
        /// </summary>
        private string[] Received()
        {
            var calls = File.ReadAllLines(log);
            // The log is truncated after each read, so every call returns only new entries. Tests
            // also call Received just to discard setup calls.
            File.WriteAllText(log, "");
            return calls;
        }

        private static void Menu(MainForm main, string handler)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void ConnectWritesTheSettingsToTheBox()
        {
            using (var main = new MainForm())
            {
                Menu(main, "MenuConnect_Click");

                Assert.Equal("PelvoVik (laser box connected)", main.Text);
                // The box is found, its firmware is read and master mode is set. Then come the
                // options block and the delay block, each opened by a status query. The precharge
                // period 50000 matches 1,000,000 / 20 Hz, just as 125000 matches 8 Hz further
                // down.
                Assert.Equal(new[]
                {
                    "MB_GetMasterBoard()", "MB_GetFirmwareVersion() -> 10", "MB_SetMasterMode()",
                    "MB_QueryStatus() -> 0x0", "MB_SetControlMode(2)", "MB_SetPrechargePulsePeriod(50000)",
                    "MB_SetPrechargePulses(4)", "MB_SetContinuousFlash(1)",
                    "MB_QueryStatus() -> 0x0", "MB_SetIntegrationDelay(178)", "MB_SetLaserDelay(1000, 1000)",
                    "MB_SetMayaBinningTime(3526)",
                }, Received());
            }
        }

        [Fact]
        public void StartAndStopAScan()
        {
            using (var main = new MainForm())
            {
                Menu(main, "MenuConnect_Click");
                // This discards the connect sequence.
                Received();

                Menu(main, "MenuStartScan_Click");
                Assert.Equal(new[] { "MB_QSwitchEnable(0, 1)", "MB_QSwitchEnable(1, 1)", "MB_SetScanMode(0, 4, 0)" }, Received());

                Menu(main, "MenuStopScan_Click");
                Assert.Equal(new[] { "MB_StopScan()" }, Received());
            }
        }

        [Fact]
        public void ResetAndClosingTheWindowStopTheBox()
        {
            // Reset zeroes the delays and disables both Q-switches. Closing the window is expected
            // to send this same sequence again, followed by MB_Close.
            var reset = new[]
            {
                "MB_QueryStatus() -> 0x0", "MB_SetIntegrationDelay(1)", "MB_SetLaserDelay(0, 0)", "MB_SetControlMode(2)",
                "MB_QSwitchEnable(0, 0)", "MB_QSwitchEnable(1, 0)", "MB_SetScanMode(1, 0, 0)",
            };
            using (var main = new MainForm())
            {
                main.Show();
                Menu(main, "MenuConnect_Click");
                Received();

                Menu(main, "MenuReset_Click");
                Assert.Equal(reset, Received());

                main.Close();
                Assert.Equal(reset.Concat(new[] { "MB_Close()" }), Received());
                Assert.False(MasterBoard.IsConnected);
            }
        }

        [Fact]
        public void OldFirmwareIsRefusedAndTheHandleCleared()
        {
            // Firmware 9 is refused, while 10 is accepted.
            Environment.SetEnvironmentVariable("MASTERBOARD_FIRMWARE", "9");
            string caption = null;
            // Connect tells of the refusal in a message box; the timer closes it.
            using (var timer = new Timer { Interval = 50 })
            using (var main = new MainForm())
            {
                // A WinForms Timer ticks on the UI thread, and the modal message box's own loop
                // keeps pumping it. This lets the handler close the box while Connect is blocked
                // inside it.
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box == null) return;
                    caption = box.Text;
                    box.Close();
                };
                timer.Start();

                Menu(main, "MenuConnect_Click");

                Assert.Equal("PelvoVik", main.Text);
            }
            Assert.Equal("Error", caption);
            Assert.False(MasterBoard.IsConnected);
            Assert.Equal(IntPtr.Zero, MasterBoard.mb_handle);
            // After the refused version only MB_Close follows.
            Assert.Equal(new[] { "MB_GetMasterBoard()", "MB_GetFirmwareVersion() -> 9", "MB_Close()" }, Received());
        }

        [Theory]
        [InlineData(LaserCable.None, 179u, false, "MB_SetIntegrationDelay(178)", "MB_SetLaserDelay(0, 0)")]
        [InlineData(LaserCable.None, 3u, false, "MB_SetIntegrationDelay(5)", "MB_SetLaserDelay(0, 0)")]
        [InlineData(LaserCable.One, 179u, false, "MB_SetIntegrationDelay(178)", "MB_SetLaserDelay(0, 0)")]
        [InlineData(LaserCable.One, 0u, false, "MB_SetIntegrationDelay(1)", "MB_SetLaserDelay(0, 0)")]
        [InlineData(LaserCable.Two, 6u, false, "MB_SetIntegrationDelay(5)", "MB_SetLaserDelay(174000, 174000)")]
        [InlineData(LaserCable.Two, 5u, false, "MB_SetIntegrationDelay(5)", "MB_SetLaserDelay(175000, 175000)")]
        [InlineData(LaserCable.Two, 179u, true, "MB_SetIntegrationDelay(178)", "MB_SetLaserDelay(1000, 6000)")]
        public void QSwitchDelays(LaserCable cable, uint integration, bool dual, string integrationCall, string laserCall)
        {
            PelvoVikOptions.cable = cable;
            PelvoVikOptions.integration_delay = integration;
            PelvoVikOptions.use_dual_pulse = dual;
            Assert.True(MasterBoard.Connect());
            Received();

            MasterBoard.SetQSwitchDelay();

            Assert.Equal(new[] { "MB_QueryStatus() -> 0x0", integrationCall, laserCall, "MB_SetMayaBinningTime(3526)" }, Received());
        }

        [Theory]
        [InlineData(LaserCable.None, false, false, "MB_SetControlMode(0)", "MB_SetPrechargePulses(0)", "MB_SetContinuousFlash(0)")]
        [InlineData(LaserCable.One, true, true, "MB_SetControlMode(1)", "MB_SetPrechargePulses(4)", "MB_SetContinuousFlash(1)")]
        [InlineData(LaserCable.Two, false, true, "MB_SetControlMode(2)", "MB_SetPrechargePulses(0)", "MB_SetContinuousFlash(1)")]
        public void OptionsSetTheControlModeAndPrecharge(LaserCable cable, bool precharge, bool flash, string controlCall, string pulsesCall, string flashCall)
        {
            PelvoVikOptions.cable = cable;
            PelvoVikOptions.precharge_enabled = precharge;
            PelvoVikOptions.flashlamp_enabled = flash;
            PelvoVikOptions.flashlamp_frequency = 8;
            Assert.True(MasterBoard.Connect());
            Received();

            MasterBoard.SetOptions();

            Assert.Equal(new[] { "MB_QueryStatus() -> 0x0", controlCall, "MB_SetPrechargePulsePeriod(125000)", pulsesCall, flashCall }, Received());
        }

        [Fact]
        public void WaitingForIdleStopsARunningScanAfterFourBusyPolls()
        {
            Assert.True(MasterBoard.Connect());
            // Scan mode 0 leaves the box reporting busy (0x1) until the scan is stopped.
            MasterBoard.SetScanMode(0);
            Received();

            MasterBoard.SetOptions();

            var calls = Received();
            // SetOptions waits for idle: the status reads busy five times, StopScan is sent, the
            // next read gives 0x80, and only then does it set the control mode. Only the first
            // eight calls are compared.
            Assert.Equal(Enumerable.Repeat("MB_QueryStatus() -> 0x1", 5).Concat(new[] { "MB_StopScan()", "MB_QueryStatus() -> 0x80", "MB_SetControlMode(2)" }), calls.Take(8));
        }

        [Fact]
        public void NothingReachesTheBoxBeforeConnectOrAfterClose()
        {
            // These are all the box-facing calls, and each must send nothing while no connection
            // is open.
            Action everything = () =>
            {
                MasterBoard.SetOptions();
                MasterBoard.SetQSwitchDelay();
                MasterBoard.EnableQSwitch(true);
                MasterBoard.SetScanMode(0);
                MasterBoard.StopScan();
                MasterBoard.Reset();
                MasterBoard.Close();
            };
            everything();
            Assert.Empty(Received());

            Assert.True(MasterBoard.Connect());
            MasterBoard.Close();
            Assert.Equal(IntPtr.Zero, MasterBoard.mb_handle);
            // This drops the Connect and Close calls, so the check sees only what everything sent.
            Received();
            everything();
            Assert.Empty(Received());
        }
    }
}
