/*
 * Exercises the focus axis through Manager on Mic: free runs at a speed, absolute and relative
 * positioning with unit switches, continual speed settings in percent, software limits,
 * calibration and switches, then lock, monitoring and busy state. Microscope.Shared is one static
 * instance, so axis state carries over between tests. For that reason each test sets its own
 * starting position, and the limit test turns its limits off in finally. For limit queries the
 * answers are Succeed for lower, Warning for upper and Failure for none.
 */
using System.Threading;
using Xunit;

namespace SelnoLix.Tests
{
    public class FocusTests : MicroscopeTests
    {
        [Fact]
        public void MoveRunsAtTheGivenSpeedUntilStop()
        {
            Assert.Equal(2000, Manager.GetMaxMoveSpeed(Mic));
            Assert.Equal(-2000, Manager.GetMinMoveSpeed(Mic));
            Assert.Equal(2, Manager.GetSpeedUnitCount(Mic));
            Assert.Equal("mm/s", Manager.GetSpeedUnit(Mic, 1));
            // Switching MTBSpeedUnit rescales the reading: 2000 µm/s is 2 mm/s. The unit is set
            // back so the Move below runs in µm/s.
            Mic.MTBSpeedUnit = "mm/s";
            Assert.Equal(2, Manager.GetMaxMoveSpeed(Mic));
            Mic.MTBSpeedUnit = "µm/s";

            Manager.SetPosition(Mic, 1000, 0);
            Assert.Equal(Succeed, Manager.Move(Mic, 1000));
            Thread.Sleep(50);
            Assert.Equal(Succeed, Manager.ZDriverIsBusy(Mic));
            Assert.Equal(Succeed, Manager.Stop(Mic));
            double stopped = Manager.GetPosition(Mic);
            // 1000 + 1000 × 0.050 = 1050, so 1045 leaves slack below that, and the upper bound
            // allows for a late Stop.
            Assert.InRange(stopped, 1045, 5000);
            Assert.Equal(Failure, Manager.ZDriverIsBusy(Mic));
            // A second read 20 ms later must match, which shows that Stop ended the run and did
            // not just report idle.
            Thread.Sleep(20);
            Assert.Equal(stopped, Manager.GetPosition(Mic));
        }

        [Fact]
        public void SetPositionIsAbsoluteInMode0AndRelativeInMode1()
        {
            Assert.Equal(Succeed, Manager.SetPosition(Mic, 1000, 0));
            Assert.Equal(1000, Manager.GetPosition(Mic));
            // Mode 1 adds to the current position: 1000 + 250 = 1250. The timed calls behave the
            // same way: 2000 absolute, then −500 relative, gives 1500, and the target equals the
            // position once the call returns.
            Assert.Equal(Succeed, Manager.SetPosition(Mic, 250, 1));
            Assert.Equal(1250, Manager.GetPosition(Mic));
            Assert.Equal(Succeed, Manager.SetPosition(Mic, 2000, 0, 500));
            Assert.Equal(Succeed, Manager.SetPosition(Mic, -500, 1, 500));
            Assert.Equal(1500, Manager.GetPosition(Mic));
            Assert.Equal(1500, Manager.GetTargetPosition(Mic));

            Assert.Equal(0, Manager.GetMinPosition(Mic));
            Assert.Equal(10000, Manager.GetMaxPosition(Mic));
            // Rounds to the nearest 0.1 step: 1234.56 becomes 1234.6.
            Assert.Equal(1234.6, Manager.AlignPosition(Mic, 1234.56), 6);
            Assert.Equal(0.1, Manager.StepWidth(Mic), 6);
            Assert.Equal(0.1, Manager.MaxDeviation(Mic), 6);
            Assert.Equal(0.05, Manager.TypicalDeviation(Mic), 6);

            Assert.Equal(2, Manager.GetPositionUnitCount(Mic));
            Assert.Equal("mm", Manager.GetPositionUnit(Mic, 1));
            // Position reads follow MTBAxisUnit: 1500 µm reads 1.5 mm, and the 10000 maximum reads
            // 10.
            Mic.MTBAxisUnit = "mm";
            Assert.Equal(1.5, Manager.GetPosition(Mic), 6);
            Assert.Equal(10, Manager.GetMaxPosition(Mic), 6);
        }

        [Fact]
        public void ContinualSpeedStartSpeedAndAccelerationAreSetAndReadBack()
        {
            // Both unit fields are set to percent before any continual call, so the values and
            // ranges below are percentages.
            Mic.MTBSpeedUnit = "%";
            Mic.MTBUnit = "%";
            Assert.Equal(Succeed, AxisController.HasContinualAcceleration(Mic));
            Assert.Equal(Succeed, AxisController.HasContinualStartSpeed(Mic));

            Assert.Equal(Succeed, Manager.SetContinualSpeed(Mic, 60));
            Assert.Equal(60, Manager.GetContinualSpeed(Mic));
            Assert.Equal(1, Manager.GetMinContinualSpeed(Mic));
            Assert.Equal(100, Manager.GetMaxContinualSpeed(Mic));

            Assert.Equal(Succeed, Manager.SetContinualStartSpeed(Mic, 20));
            Assert.Equal(20, Manager.GetContinualStartSpeed(Mic));
            Assert.Equal(0, Manager.GetMinContinualStartSpeed(Mic));
            Assert.Equal(50, Manager.GetMaxContinualStartSpeed(Mic));

            Assert.Equal(Succeed, Manager.SetContinualAcceleration(Mic, 30));
            Assert.Equal(30, Manager.GetContinualAcceleration(Mic));
            Assert.Equal(5, Manager.GetMinContinualAcceleration(Mic));
            Assert.Equal(80, Manager.GetMaxContinualAcceleration(Mic));

            Assert.Equal(2, Manager.GetContinualSpeedUnitCount(Mic));
            Assert.Equal(2, Manager.GetContinualStartSpeedUnitCount(Mic));
            Assert.Equal(2, Manager.GetContinualAccelerationUnitCount(Mic));
            Assert.Equal("‰", Manager.GetContinualSpeedUnit(Mic, 1));
            Assert.Equal("‰", Manager.GetContinualStartSpeedUnit(Mic, 1));
            Assert.Equal("‰", Manager.GetContinualAccelerationUnit(Mic, 1));
            // Only the speed unit is switched here: 60 % reads as 600 ‰.
            Mic.MTBSpeedUnit = "‰";
            Assert.Equal(600, Manager.GetContinualSpeed(Mic), 6);
        }

        [Fact]
        public void SoftwareLimitsStopTheAxisAndAreNamed()
        {
            try
            {
                // The test starts at 5000, inside both limits set below, so enabling them does not
                // put the axis on a limit.
                Manager.SetPosition(Mic, 5000, 0);
                Assert.Equal(Succeed, Manager.SetSWLimit(Mic, true, 8000));
                Assert.Equal(8000, Manager.GetSWLimit(Mic, true));
                Assert.Equal(Succeed, Manager.EnableSWLimit(Mic, true, true));
                Assert.Equal(Succeed, Manager.IsSWLimitEnabled(Mic, true));
                Assert.Equal(Failure, Manager.IsSWLimitEnabled(Mic, false));
                Assert.Equal(Failure, Manager.IsOnSWLimit(Mic));

                // The enabled upper limit clamps an absolute move: asking for 9000 stops at 8000,
                // reported as Warning.
                Manager.SetPosition(Mic, 9000, 0);
                Assert.Equal(8000, Manager.GetPosition(Mic));
                Assert.Equal(Warning, Manager.IsOnSWLimit(Mic));

                Assert.Equal(Succeed, Manager.SetSWLimit(Mic, false, 1000));
                Assert.Equal(Succeed, Manager.EnableSWLimit(Mic, false, true));
                Manager.SetPosition(Mic, 1500, 0);
                // From 1500 at the full negative speed of 2000, the 500 µm to the lower limit take
                // about 0.25 s, well inside the 10 s wait. The axis halts at 1000, and IsOnSWLimit
                // answers Succeed for the lower side.
                Assert.Equal(Succeed, Manager.Move(Mic, -2000));
                Assert.Equal(Succeed, Manager.ZDriverWaitReady(Mic, 10000));
                Assert.Equal(1000, Manager.GetPosition(Mic));
                Assert.Equal(Succeed, Manager.IsOnSWLimit(Mic));

                // Both sides have a limit: the combined value falls to the mapping's default.
                Assert.Equal(Failure, Manager.HasSWLimit(Mic));
            }
            finally
            {
                // Disabling both limits here keeps them from clamping later tests on the shared
                // microscope.
                Manager.EnableSWLimit(Mic, true, false);
                Manager.EnableSWLimit(Mic, false, false);
            }
            // The axis still stands at 1000, but with its limit disabled it no longer counts as on
            // a software limit.
            Assert.Equal(Failure, Manager.IsOnSWLimit(Mic));
        }

        [Fact]
        public void CalibrateSwitchesAndMeasurementOrigin()
        {
            Manager.SetPosition(Mic, 4000, 0);
            // From 4000, both calibrations tried end at 0, the lower hardware limit, which
            // IsOnHWLimit reports as Succeed.
            Assert.Equal(Succeed, Manager.Calibrate(Mic, 0, 1));
            Assert.Equal(0, Manager.GetPosition(Mic));
            Assert.Equal(Succeed, Manager.IsOnHWLimit(Mic));
            Manager.SetPosition(Mic, 4000, 0);
            Assert.Equal(Succeed, Manager.Calibrate(Mic, 1, 1, 1000));
            Assert.Equal(0, Manager.GetPosition(Mic));

            Assert.Equal(Succeed, Manager.HasHandwheelOnOff(Mic));
            Assert.Equal(Succeed, Manager.SetHandwheelOnOff(Mic, false));
            Assert.Equal(Failure, Manager.GetHandwheelOnOff(Mic));
            Assert.Equal(Succeed, Manager.SetHandwheelOnOff(Mic, true));
            Assert.Equal(Succeed, Manager.GetHandwheelOnOff(Mic));
            // HasOnOff answers Failure, yet SetOnOff and GetOnOff still round-trip.
            Assert.Equal(Failure, Manager.HasOnOff(Mic));
            Assert.Equal(Succeed, Manager.SetOnOff(Mic, false));
            Assert.Equal(Failure, Manager.GetOnOff(Mic));
            Assert.Equal(Succeed, Manager.SetOnOff(Mic, true));
            Assert.Equal(Succeed, Manager.GetOnOff(Mic));

            Manager.SetPosition(Mic, 3000, 0);
            // The measurement position is the position minus the origin: 3000 − 1000 = 2000.
            Assert.Equal(Succeed, Manager.SetMeasurementOrigin(Mic, 1000));
            Assert.Equal(1000, Manager.GetMeasurementOrigin(Mic));
            Assert.Equal(2000, Manager.GetMeasurementPosition(Mic));
            // After SetMeasurementPosition with 500, the origin reads 500 and the measurement
            // position reads 3000 − 500 = 2500.
            Assert.Equal(Succeed, Manager.SetMeasurementPosition(Mic, 500));
            Assert.Equal(500, Manager.GetMeasurementOrigin(Mic));
            Assert.Equal(2500, Manager.GetMeasurementPosition(Mic));

            Assert.Equal(Succeed, Manager.CoordinateDirection(Mic));
            Assert.Equal(Succeed, Manager.ClosedLoop(Mic));
            Assert.Equal(Failure, Manager.HasLoadWork(Mic));
        }

        [Fact]
        public void LockMonitoringBusyAndWaitReadyArePerClient()
        {
            Assert.Equal(Succeed, Manager.ZDriverHasMonitoring(Mic));
            Assert.Equal(Succeed, Manager.ZDriverLock(Mic));
            Assert.Equal(Succeed, Manager.ZDriverIsLocked(Mic));
            Assert.Equal(Succeed, Manager.ZDriverIsLockedForClient(Mic));
            // After Unlock, IsLocked and IsLockedForClient both fall to Failure; monitoring
            // follows the same pattern below.
            Assert.Equal(Succeed, Manager.ZDriverUnlock(Mic));
            Assert.Equal(Failure, Manager.ZDriverIsLocked(Mic));
            Assert.Equal(Failure, Manager.ZDriverIsLockedForClient(Mic));

            Assert.Equal(Succeed, Manager.ZDriverStartMonitoring(Mic));
            Assert.Equal(Succeed, Manager.ZDriverIsMonitoring(Mic));
            Assert.Equal(Succeed, Manager.ZDriverIsMonitoringForClient(Mic));
            Assert.Equal(Succeed, Manager.ZDriverStopMonitoring(Mic));
            Assert.Equal(Failure, Manager.ZDriverIsMonitoring(Mic));
            Assert.Equal(Failure, Manager.ZDriverIsMonitoringForClient(Mic));

            // From 9900 at 2000 µm/s the axis reaches its 10000 maximum in about 50 ms and halts
            // there. So WaitReady returns well within 5000, and IsOnHWLimit reports the upper
            // limit as Warning.
            Manager.SetPosition(Mic, 9900, 0);
            Manager.Move(Mic, 2000);
            Assert.Equal(Succeed, Manager.ZDriverIsBusy(Mic));
            Assert.Equal(Succeed, Manager.ZDriverWaitReady(Mic, 5000));
            Assert.Equal(Failure, Manager.ZDriverIsBusy(Mic));
            Assert.Equal(10000, Manager.GetPosition(Mic));
            Assert.Equal(Warning, Manager.IsOnHWLimit(Mic));

            // At −100 µm/s the axis would need about 100 s to reach 0, so a 20 ms wait times out.
            // After Stop it has left 10000 and is on no limit.
            Manager.Move(Mic, -100);
            Assert.Equal(Failure, Manager.ZDriverWaitReady(Mic, 20));
            Manager.Stop(Mic);
            Assert.Equal(Failure, Manager.IsOnHWLimit(Mic));
        }
    }
}
