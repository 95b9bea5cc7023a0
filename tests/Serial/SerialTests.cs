using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.Serial
{
    /// <summary>
    /// The program's SERIAL against the controller stand-in (stubs/SerialDevice) on a socat
    /// pseudo-terminal pair that the test starts and stops itself.
    /// </summary>
    public class SerialTests : IDisposable
    {
        /// <summary>
        /// Either stays null if setup fails before it starts; Dispose skips nulls.
        /// </summary>
        readonly Process socat, device;
        readonly SERIAL serial = new SERIAL();

        public SerialTests()
        {
            // Created as FormMain's InitializeThread creates it.
            serial.m_Delegate = new Global.DELEGATE();
            // Always false, so SERIAL never sees a paused time-lapse while it works.
            serial.m_Delegate.TimelapsePauseCheck = () => false;
            string dir = TestFolder.Make();
            string dev = Path.Combine(dir, "dev"), app = Path.Combine(dir, "app");
            try
            {
                // raw with echo=0 passes bytes unchanged and echoes nothing back; link= puts a
                // symlink to each end at dev and app.
                socat = Start("socat", $"pty,raw,echo=0,link={dev} pty,raw,echo=0,link={app}");
                // Up to 100 × 50 ms = 5 s for both links; if they never appear the loop just ends
                // and the next steps fail.
                for (int i = 0; i < 100 && !(File.Exists(dev) && File.Exists(app)); i++) Thread.Sleep(50);
                device = Start("mono", $"\"{typeof(SerialDevice.Program).Assembly.Location}\" {dev}");
                device.StandardOutput.ReadLine(); // the stand-in reports once its end is open

                // Opened as AutoComportConnect opens it; the first request comes after the pause
                // DeviceinformationCheck makes.
                SerialDevice.PtyModemLines.Apply();
                Assert.True(serial.StartSerialThread(app, 57600, false));
                Thread.Sleep(1000);
            }
            catch
            {
                // xUnit does not call Dispose when the constructor throws, so the processes are
                // killed here before rethrowing.
                Dispose();
                throw;
            }
        }

        static Process Start(string file, string args) =>
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });

        /// <summary>
        /// Polls every 10 ms for up to 5 s, then asserts once more so that a late success still
        /// passes and a timeout fails the test.
        /// </summary>
        static void Wait(Func<bool> done)
        {
            DateTime start = DateTime.Now;
            while (!done() && DateTime.Now.Subtract(start).TotalSeconds < 5) Thread.Sleep(10);
            Assert.True(done());
        }

        public void Dispose()
        {
            // The serial thread stops first, so it is not reading when the device end goes away.
            serial.StopSerialThread();
            foreach (Process p in new[] { device, socat })
            {
                if (p == null) continue;
                if (!p.HasExited) p.Kill();
                // Waits for each killed process to exit, so nothing is still running when the next
                // test starts its own pair.
                p.WaitForExit();
            }
        }

        [Fact]
        public void MovesReadsAndSwitchesTheDeviceThroughItsRequests()
        {
            serial.StageSerialCheckRequest();
            Wait(() => serial.m_ResponseStatus.m_bDeviceSerialResponse);
            // The serial field is padded with NUL characters, which are trimmed before the
            // compare.
            Assert.Equal("SIM0001", serial.m_DeviceSerial.Trim('\0'));

            serial.StageMoveRequest(Global.STAGE_AXIS.X, Global.STAGE_DIRECTION.FORWARD, 1500, true);
            Wait(() => serial.m_ResponseStatus.m_bStageMoveReponse);
            serial.StageXYMoveRequest(Global.STAGE_DIRECTION.FORWARD, 500, Global.STAGE_DIRECTION.BACKWARD, 700, false);
            Wait(() => serial.m_ResponseStatus.m_bStageMoveReponse);
            // The cached position is zeroed, so the values below must come from a fresh read of
            // the device.
            serial.m_StagePosition.X = serial.m_StagePosition.Y = 0;
            Assert.True(ClassFunctions.StagePositionRead(serial, false, out PLATEPOINT point));
            // X: 1500 forward, then 500 forward = 2000; Y: 700 backward = -700; Z never moved.
            Assert.Equal((2000, -700, 0), (point.X, point.Y, point.Z));

            serial.LedPowerRequest(Global.CHANNEL.GFP, 5);
            Wait(() => serial.m_ResponseStatus.m_bLedControl);
            Assert.Equal(Global.CHANNEL.GFP, serial.m_ResponseStatus.m_LedStatus);

            serial.FilterChange(Global.CHANNEL.RFP);
            Wait(() => serial.m_ResponseStatus.m_bFilterMove);
            Assert.Equal(Global.CHANNEL.RFP, serial.m_ResponseStatus.m_FilterStatus);

            serial.TempHumStatusRequest();
            Wait(() => serial.m_ResponseStatus.m_bTempHumStatusResponse);
            Assert.Equal(((short)2500, (short)45), (serial.m_ResponseStatus.m_nTemp, serial.m_ResponseStatus.m_nHum));
        }

        [Fact]
        public void XyzFilterMoveSendsTheFilterWithTheMove()
        {
            serial.StageXYZFilterMoveRequest(Global.STAGE_DIRECTION.FORWARD, 10, Global.STAGE_DIRECTION.FORWARD, 20,
                Global.STAGE_DIRECTION.BACKWARD, 30, Global.CHANNEL.DAPI, false);
            Wait(() => serial.m_ResponseStatus.m_bStageMoveReponse);
            // Z moves 30 backward, so it reads -30; the filter change arrives in the same move.
            Assert.Equal((10, 20, -30), (serial.m_StagePosition.X, serial.m_StagePosition.Y, serial.m_StagePosition.Z));
            Assert.Equal(Global.CHANNEL.DAPI, serial.m_ResponseStatus.m_FilterStatus);
        }

        [Fact]
        public void AStrayStartByteWithALengthTheRingCannotHoldIsSkipped()
        {
            // Line noise on the device's end: '$' and the length 0x1000 (4096), then the reply to a
            // request.
            using (FileStream line = new FileStream(Path.Combine(Path.GetDirectoryName(serial.PortName), "dev"), FileMode.Open, FileAccess.Write))
                line.Write(new byte[] { 0x24, 0x10, 0x00 }, 0, 3);
            // Lets the noise reach SERIAL before the request, so the reply has to be parsed after
            // the stray header.
            Thread.Sleep(100);

            serial.StageSerialCheckRequest();
            Wait(() => serial.m_ResponseStatus.m_bDeviceSerialResponse);
            Assert.Equal("SIM0001", serial.m_DeviceSerial.Trim('\0'));
        }
    }
}
