/*
 * Runs the Apbl calls of Manager through one sequence on Mic: speed and unit queries, absolute and
 * relative positioning, alignment and deviation figures, a timed free run ended by Stop, the lower
 * hardware limit, then locking and the monitoring calls. The steps share the axis position, so
 * each assert depends on those before it.
 */
using System.Threading;
using Xunit;

namespace SelnoLix.Tests
{
    public class ApblTests : MicroscopeTests
    {
        [Fact]
        public void ApertureMovesPositionsAndLocksLikeTheFocus()
        {
            Assert.Equal(5000, Manager.ApblGetMaxMoveSpeed(Mic));
            Assert.Equal(-5000, Manager.ApblGetMinMoveSpeed(Mic));
            Assert.Equal(2, Manager.ApblGetSpeedUnitCount(Mic));
            Assert.Equal("mm/s", Manager.ApblGetSpeedUnit(Mic, 1));

            // Mode 0 sets the position outright and mode 1 adds to it: 1000 then +500 gives 1500.
            // The timed form with 500 then sets the target to 2000.
            Assert.Equal(Succeed, Manager.ApblSetPosition(Mic, 1000, 0));
            Assert.Equal(1000, Manager.ApblGetPosition(Mic));
            Assert.Equal(Succeed, Manager.ApblSetPosition(Mic, 500, 1));
            Assert.Equal(1500, Manager.ApblGetPosition(Mic));
            Assert.Equal(Succeed, Manager.ApblSetPosition(Mic, 2000, 0, 500));
            Assert.Equal(2000, Manager.ApblGetTargetPosition(Mic));
            Assert.Equal(100, Manager.ApblGetMinPosition(Mic));
            Assert.Equal(25000, Manager.ApblGetMaxPosition(Mic));
            Assert.Equal(2, Manager.ApblGetPositionUnitCount(Mic));
            Assert.Equal("mm", Manager.ApblGetPositionUnit(Mic, 1));
            // AlignPosition snaps to the 10-unit step checked next: 1234 goes to 1230.
            Assert.Equal(1230, Manager.ApblAlignPosition(Mic, 1234), 6);
            Assert.Equal(10, Manager.ApblStepWidth(Mic), 6);
            Assert.Equal(10, Manager.ApblMaxDeviation(Mic), 6);
            Assert.Equal(5, Manager.ApblTypicalDeviation(Mic), 6);

            // Move starts a free run that only Stop ends; the 30 ms sleep lets it become busy and
            // leave 2000.
            Assert.Equal(Succeed, Manager.ApblMove(Mic, 1000));
            Thread.Sleep(30);
            Assert.Equal(Succeed, Manager.ApblIsBusy(Mic));
            Assert.Equal(Succeed, Manager.ApblStop(Mic));
            // 2000 + 1000 × 0.030 is 2030, so the lower bound 2025 leaves a little slack, and the
            // wide upper bound allows for a late Stop.
            Assert.InRange(Manager.ApblGetPosition(Mic), 2025, 10000);
            Assert.Equal(Failure, Manager.ApblIsBusy(Mic));
            Assert.Equal(Succeed, Manager.ApblWaitReady(Mic, 100));
            // 100 is the minimum position read above, so the axis stands on its lower hardware
            // limit, which IsOnHWLimit reports as Succeed, as the focus does at 0.
            Manager.ApblSetPosition(Mic, 100, 0);
            Assert.Equal(Succeed, Manager.ApblIsOnHWLimit(Mic));

            // IsLockedForClient follows Lock and Unlock: Succeed while the lock is held, Failure
            // once it is released.
            Assert.Equal(Succeed, Manager.ApblLock(Mic));
            Assert.Equal(Succeed, Manager.ApblIsLocked(Mic));
            Assert.Equal(Succeed, Manager.ApblIsLockedForClient(Mic));
            Assert.Equal(Succeed, Manager.ApblUnlock(Mic));
            Assert.Equal(Failure, Manager.ApblIsLockedForClient(Mic));

            // The field stop has no monitoring: these stay at 0.
            Assert.Equal(0, Manager.ApblHasMonitoring(Mic));
            Assert.Equal(0, Manager.ApblStartMonitoring(Mic));
            Assert.Equal(0, Manager.ApblIsMonitoring(Mic));
            Assert.Equal(0, Manager.ApblIsMonitoringForClient(Mic));
            Assert.Equal(0, Manager.ApblStopMonitoring(Mic));
        }
    }
}
