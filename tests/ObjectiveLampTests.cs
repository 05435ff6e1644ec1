/*
 * Drives the objective turret and the transmitted-light halogen lamp through MicManager, passing
 * it the session the base constructor opened, and checks each setting by reading it back through
 * the matching getter. Yes/no queries answer with the Succeed or Failure code rather than a bool,
 * so Failure is the expected answer after an unlock, stop or switch-off. Every lock taken here is
 * released and every monitor started is stopped within the same test.
 */
using Xunit;

namespace SelnoLix.Tests
{
    public class ObjectiveLampTests : MicroscopeTests
    {
        [Fact]
        public void ObjectiveTurretMovesWithinItsPositions()
        {
            // The turret's valid positions run from 1 to 6; the set calls below stay inside that
            // range.
            Assert.Equal(1, Manager.ObjectiveMinPosition(Mic));
            Assert.Equal(6, Manager.ObjectiveMaxPosition(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveSetPosition(Mic, 4, 0));
            Assert.Equal(4, Manager.ObjectiveAbsPosition(Mic));
            // The overload with a trailing 500 must reach its target just as the three-argument
            // call does.
            Assert.Equal(Succeed, Manager.ObjectiveSetPosition(Mic, 2, 0, 500));
            Assert.Equal(2, Manager.ObjectiveAbsPosition(Mic));

            // Each Is... query is checked while its lock or monitor holds and again after release,
            // where it must report Failure.
            Assert.Equal(Succeed, Manager.ObjectiveHasMonitoring(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveLock(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveIsLocked(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveIsLockedForClient(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveUnlock(Mic));
            Assert.Equal(Failure, Manager.ObjectiveIsLocked(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveStartMonitoring(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveIsMonitoring(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveIsMonitoringForClient(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveStopMonitoring(Mic));
            Assert.Equal(Failure, Manager.ObjectiveIsMonitoringForClient(Mic));
            // With no move pending the turret is not busy, and WaitReady with 100 still reports
            // Succeed.
            Assert.Equal(Failure, Manager.ObjectiveIsBusy(Mic));
            Assert.Equal(Succeed, Manager.ObjectiveWaitReady(Mic, 100));
        }

        [Fact]
        public void LampSwitchesHoldTheirState()
        {
            // Type and light path come back as the API enum values cast to int.
            Assert.Equal((int)ZEISS.MTB.Api.MTBLampType.MTBLampType_Halogen, Manager.LampType(Mic));
            Assert.Equal((int)ZEISS.MTB.Api.MTBLightPath.MTBLightPath_TL, Manager.LampLightPathLocation(Mic));
            Assert.Equal(Succeed, Manager.LampHasRemote(Mic));
            Assert.Equal(Succeed, Manager.LampHasOnOff(Mic));
            Assert.Equal(Succeed, Manager.LampHas3200K(Mic));

            // On/off is read two ways, by LampGetOnOff and LampIsActive, and both must follow the
            // switch in each direction.
            Assert.Equal(Succeed, Manager.LampSetOnOff(Mic, true, 0));
            Assert.Equal(Succeed, Manager.LampGetOnOff(Mic));
            Assert.Equal(Succeed, Manager.LampIsActive(Mic));
            Assert.Equal(Succeed, Manager.LampSetOnOff(Mic, false, 1, 500));
            Assert.Equal(Failure, Manager.LampGetOnOff(Mic));
            Assert.Equal(Failure, Manager.LampIsActive(Mic));

            Assert.Equal(Succeed, Manager.LampSet3200K(Mic, true, 0));
            Assert.Equal(Succeed, Manager.LampGet3200K(Mic));
            Assert.Equal(Succeed, Manager.LampSet3200K(Mic, false, 1, 500));
            Assert.Equal(Failure, Manager.LampGet3200K(Mic));

            // Remote is turned off and then back on, so the test ends with remote enabled.
            Assert.Equal(Succeed, Manager.LampSetRemote(Mic, false));
            Assert.Equal(Failure, Manager.LampGetRemote(Mic));
            Assert.Equal(Succeed, Manager.LampSetRemote(Mic, true));
            Assert.Equal(Succeed, Manager.LampGetRemote(Mic));
        }

        [Fact]
        public void LampIntensityIsAPositioner()
        {
            // In the "%" unit the base constructor sets, intensity runs from 0 to 100.
            Assert.Equal(0, Manager.LampGetMinPosition(Mic));
            Assert.Equal(100, Manager.LampGetMaxPosition(Mic));
            Assert.Equal(Succeed, Manager.LampSetPosition(Mic, 40, 0));
            Assert.Equal(40, Manager.LampGetPosition(Mic));
            // The lamp's mode selects a component; the position stays absolute.
            Assert.Equal(Succeed, Manager.LampSetPosition(Mic, 75, 1, 500));
            Assert.Equal(75, Manager.LampGetPosition(Mic));
            Assert.Equal(75, Manager.LampGetTargetPosition(Mic));
            Assert.Equal(Failure, Manager.LampIsOnHWLimit(Mic));
            Assert.Equal(0.1, Manager.LampStepWidth(Mic), 6);
            Assert.Equal(0.1, Manager.LampMaxDeviation(Mic), 6);
            Assert.Equal(0.05, Manager.LampTypicalDeviation(Mic), 6);

            // Unit index 1 names "V"; assigning MTBUnit to it switches the unit that later reads
            // and writes use.
            Assert.Equal(2, Manager.LampGetPositionUnitCount(Mic));
            Assert.Equal("V", Manager.LampGetPositionUnit(Mic, 1));
            Mic.MTBUnit = "V";
            // Worked number: the 75 % set above reads as 9 V, and writing 12 V, the same ratio at
            // 100 %, puts the lamp on its hardware limit, so LampIsOnHWLimit turns from Failure to
            // Succeed.
            Assert.Equal(9, Manager.LampGetPosition(Mic), 6);
            Assert.Equal(Succeed, Manager.LampSetPosition(Mic, 12, 0));
            Assert.Equal(Succeed, Manager.LampIsOnHWLimit(Mic));

            Assert.Equal(Succeed, Manager.LampHasMonitoring(Mic));
            Assert.Equal(Succeed, Manager.LampLock(Mic));
            Assert.Equal(Succeed, Manager.LampIsLocked(Mic));
            Assert.Equal(Succeed, Manager.LampIsLockedForClient(Mic));
            Assert.Equal(Succeed, Manager.LampUnlock(Mic));
            Assert.Equal(Failure, Manager.LampIsLockedForClient(Mic));
            Assert.Equal(Succeed, Manager.LampStartMonitoring(Mic));
            Assert.Equal(Succeed, Manager.LampIsMonitoring(Mic));
            Assert.Equal(Succeed, Manager.LampIsMonitoringForClient(Mic));
            Assert.Equal(Succeed, Manager.LampStopMonitoring(Mic));
            Assert.Equal(Failure, Manager.LampIsMonitoring(Mic));
            Assert.Equal(Failure, Manager.LampIsBusy(Mic));
            Assert.Equal(Succeed, Manager.LampWaitReady(Mic, 100));
        }

        [Fact]
        public void RLTLSwitchFollowsSetLampILTLSwitch()
        {
            // True maps to switch position 1 and false to 0, and reading MTBRLTLSwitch.Position
            // directly shows the manager call moved that component.
            Assert.Equal(Succeed, Manager.SetLampILTLSwitch(Mic, true, 0));
            Assert.Equal(1, Manager.GetLampILTLSwitch(Mic));
            Assert.Equal(Succeed, Manager.SetLampILTLSwitch(Mic, false, 1));
            Assert.Equal(0, Manager.GetLampILTLSwitch(Mic));
            Assert.Equal(0, Mic.MTBRLTLSwitch.Position);
        }
    }
}
