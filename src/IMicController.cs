/*
 * Declares the commands a caller uses to query and drive a microscope. It covers an unprefixed
 * axis with its move, continual-speed, position, limit and calibration members, then the ZDriver,
 * Objective, Lamp and Apbl groups. Every member takes the IMicroscope to act on as its first
 * argument, so an implementation works on whatever object it is handed. Yes/no answers and command
 * results come back as int, while positions, speeds and deviations are double. Unit names are read
 * by index, with a matching Count method giving how many indices exist.
 */
using PRISAVOInterfaces;

namespace SelnoLix
{
    public interface IMicController
    {
        /// <summary>
        /// Min and max move speed come back as double, the same type Move takes for its speed.
        /// </summary>
        double GetMaxMoveSpeed(IMicroscope Manager);

        double GetMinMoveSpeed(IMicroscope Manager);

        /// <summary>
        /// The unit name is fetched by index; GetSpeedUnitCount gives how many indices there are,
        /// so callers loop the index from 0 to count minus 1.
        /// </summary>
        string GetSpeedUnit(IMicroscope Manager, int index);

        int GetSpeedUnitCount(IMicroscope Manager);

        /// <summary>
        /// Move takes a speed and no target position, unlike SetPosition, and both Move and Stop
        /// return an int result code.
        /// </summary>
        int Move(IMicroscope Manager, double moveSpeed);

        int Stop(IMicroscope Manager);

        /// <summary>
        /// The continual group has three quantities, acceleration, speed and start speed, and each
        /// has a getter, a min, a max, a unit getter with count and a setter returning int.
        /// </summary>
        double GetContinualAcceleration(IMicroscope Manager);

        string GetContinualAccelerationUnit(IMicroscope Manager, int index);

        int GetContinualAccelerationUnitCount(IMicroscope Manager);

        double GetContinualSpeed(IMicroscope Manager);

        string GetContinualSpeedUnit(IMicroscope Manager, int index);

        int GetContinualSpeedUnitCount(IMicroscope Manager);

        double GetContinualStartSpeed(IMicroscope Manager);

        string GetContinualStartSpeedUnit(IMicroscope Manager, int index);

        int GetContinualStartSpeedUnitCount(IMicroscope Manager);

        double GetMaxContinualAcceleration(IMicroscope Manager);

        double GetMaxContinualSpeed(IMicroscope Manager);

        double GetMaxContinualStartSpeed(IMicroscope Manager);

        double GetMinContinualAcceleration(IMicroscope Manager);

        double GetMinContinualSpeed(IMicroscope Manager);

        double GetMinContinualStartSpeed(IMicroscope Manager);

        int SetContinualAcceleration(IMicroscope Manager, double continualAcceleration);

        int SetContinualSpeed(IMicroscope Manager, double continualSpeed);

        int SetContinualStartSpeed(IMicroscope Manager, double continualSpeed);

        /// <summary>
        /// Limit state is returned as int rather than bool, like the other Is and Has queries in
        /// this interface.
        /// </summary>
        int IsOnHWLimit(IMicroscope Manager);

        /// <summary>
        /// AlignPosition takes a position and returns a double, while SetPosition returns an int
        /// code.
        /// </summary>
        double AlignPosition(IMicroscope Manager, double position);

        double GetMaxPosition(IMicroscope Manager);

        double GetMinPosition(IMicroscope Manager);

        double GetPosition(IMicroscope Manager);

        string GetPositionUnit(IMicroscope Manager, int index);

        int GetPositionUnitCount(IMicroscope Manager);

        double GetTargetPosition(IMicroscope Manager);

        double MaxDeviation(IMicroscope Manager);

        /// <summary>
        /// SetPosition has two overloads: the second adds an int timeout, and both take an int mode
        /// whose values are not defined here.
        /// </summary>
        int SetPosition(IMicroscope Manager, double position, int mode);

        int SetPosition(IMicroscope Manager, double position, int mode, int timeout);

        double StepWidth(IMicroscope Manager);

        double TypicalDeviation(IMicroscope Manager);

        int HasOnOff(IMicroscope Manager);

        int HasLoadWork(IMicroscope Manager);

        int HasSWLimit(IMicroscope Manager);

        int IsOnSWLimit(IMicroscope Manager);

        int CoordinateDirection(IMicroscope Manager);

        int ClosedLoop(IMicroscope Manager);

        int HasHandwheelOnOff(IMicroscope Manager);

        /// <summary>
        /// Calibrate takes two int modes, calMode and cmdMode, and has a timeout overload, the same
        /// pattern as SetPosition.
        /// </summary>
        int Calibrate(IMicroscope Manager, int calMode, int cmdMode);

        int Calibrate(IMicroscope Manager, int calMode, int cmdMode, int timeout);

        /// <summary>
        /// Software limits are addressed per side through the upper flag; EnableSWLimit,
        /// GetSWLimit, IsSWLimitEnabled and SetSWLimit all take it.
        /// </summary>
        int EnableSWLimit(IMicroscope Manager, bool upper, bool enable);

        int GetHandwheelOnOff(IMicroscope Manager);

        /// <summary>
        /// Measurement origin and measurement position each have a getter returning double and a
        /// setter taking a double.
        /// </summary>
        double GetMeasurementOrigin(IMicroscope Manager);

        double GetMeasurementPosition(IMicroscope Manager);

        int GetOnOff(IMicroscope Manager);

        double GetSWLimit(IMicroscope Manager, bool upper);

        int IsSWLimitEnabled(IMicroscope Manager, bool upper);

        /// <summary>
        /// The handwheel and on/off setters take bool, but their getters return int.
        /// </summary>
        int SetHandwheelOnOff(IMicroscope Manager, bool onOff);

        int SetMeasurementOrigin(IMicroscope Manager, double origin);

        int SetMeasurementPosition(IMicroscope Manager, double position);

        int SetOnOff(IMicroscope Manager, bool onOff);

        int SetSWLimit(IMicroscope Manager, bool upper, double limit);

        /// <summary>
        /// ZDriver, Objective, Lamp and Apbl each expose the same eleven members: IsMonitoring,
        /// IsLocked, IsBusy, HasMonitoring, IsLockedForClient, IsMonitoringForClient, Lock,
        /// StartMonitoring, StopMonitoring, Unlock and WaitReady.
        /// </summary>
        int ZDriverIsMonitoring(IMicroscope Manager);

        int ZDriverIsLocked(IMicroscope Manager);

        int ZDriverIsBusy(IMicroscope Manager);

        int ZDriverHasMonitoring(IMicroscope Manager);

        int ZDriverIsLockedForClient(IMicroscope Manager);
        int ZDriverIsMonitoringForClient(IMicroscope Manager);

        int ZDriverLock(IMicroscope Manager);
        int ZDriverStartMonitoring(IMicroscope Manager);
        int ZDriverStopMonitoring(IMicroscope Manager);
        int ZDriverUnlock(IMicroscope Manager);
        /// <summary>
        /// WaitReady is the only member of that set that takes an argument besides the microscope,
        /// an int timeout.
        /// </summary>
        int ZDriverWaitReady(IMicroscope Manager, int timeout);

        int ObjectiveIsMonitoring(IMicroscope Manager);
        int ObjectiveIsLocked(IMicroscope Manager);
        int ObjectiveIsBusy(IMicroscope Manager);
        int ObjectiveHasMonitoring(IMicroscope Manager);
        int ObjectiveIsLockedForClient(IMicroscope Manager);
        int ObjectiveIsMonitoringForClient(IMicroscope Manager);
        int ObjectiveLock(IMicroscope Manager);
        int ObjectiveStartMonitoring(IMicroscope Manager);
        int ObjectiveStopMonitoring(IMicroscope Manager);
        int ObjectiveUnlock(IMicroscope Manager);
        int ObjectiveWaitReady(IMicroscope Manager, int timeout);

        /// <summary>
        /// Objective positions are int, unlike the double positions of the other groups, and their
        /// min and max bounds are read the same way.
        /// </summary>
        int ObjectiveAbsPosition(IMicroscope Manager);

        int ObjectiveMinPosition(IMicroscope Manager);

        int ObjectiveMaxPosition(IMicroscope Manager);

        /// <summary>
        /// ObjectiveSetPosition takes an int position and mode, with and without a timeout.
        /// </summary>
        int ObjectiveSetPosition(IMicroscope Manager, int position, int mode, int timeout);
        int ObjectiveSetPosition(IMicroscope Manager, int position, int mode);


        /// <summary>
        /// Lamp members fall into two kinds: lamp state (type, active, remote, on/off, 3200K) and a
        /// positioned axis that mirrors the unprefixed position members.
        /// </summary>
        int LampType(IMicroscope Manager);

        int LampIsActive(IMicroscope Manager);

        int LampLightPathLocation(IMicroscope Manager);

        int LampHasRemote(IMicroscope Manager);

        int LampHasOnOff(IMicroscope Manager);

        int LampHas3200K(IMicroscope Manager);

        int LampGet3200K(IMicroscope Manager);

        int LampGetOnOff(IMicroscope Manager);

        int LampGetRemote(IMicroscope Manager);

        int LampSetRemote(IMicroscope Manager, bool onOff);

        /// <summary>
        /// LampSet3200K and LampSetOnOff take a bool plus an int mode, each with a timeout
        /// overload, while LampSetRemote takes only the bool.
        /// </summary>
        int LampSet3200K(IMicroscope Manager, bool onOff, int mode);

        int LampSetOnOff(IMicroscope Manager, bool onOff, int mode);

        int LampSet3200K(IMicroscope Manager, bool onOff, int mode, int timeout);

        int LampSetOnOff(IMicroscope Manager, bool onOff, int mode, int timeout);

        int LampIsOnHWLimit(IMicroscope Manager);

        double LampGetMaxPosition(IMicroscope Manager);

        double LampGetMinPosition(IMicroscope Manager);

        double LampGetPosition(IMicroscope Manager);

        int LampGetPositionUnitCount(IMicroscope Manager);

        double LampGetTargetPosition(IMicroscope Manager);

        double LampMaxDeviation(IMicroscope Manager);

        double LampStepWidth(IMicroscope Manager);

        double LampTypicalDeviation(IMicroscope Manager);

        string LampGetPositionUnit(IMicroscope Manager, int index);

        int LampSetPosition(IMicroscope Manager, double position, int mode);

        int LampSetPosition(IMicroscope Manager, double position, int mode, int timeout);

        int LampIsMonitoring(IMicroscope Manager);

        int LampIsLocked(IMicroscope Manager);

        int LampIsBusy(IMicroscope Manager);

        int LampHasMonitoring(IMicroscope Manager);

        int LampIsLockedForClient(IMicroscope Manager);

        int LampIsMonitoringForClient(IMicroscope Manager);

        int LampLock(IMicroscope Manager);

        int LampStartMonitoring(IMicroscope Manager);

        int LampStopMonitoring(IMicroscope Manager);

        int LampUnlock(IMicroscope Manager);

        int LampWaitReady(IMicroscope Manager, int timeout);

        /// <summary>
        /// The ILTL switch setter takes a mode but has no timeout overload.
        /// </summary>
        int SetLampILTLSwitch(IMicroscope Manager, bool enable, int mode);

        int GetLampILTLSwitch(IMicroscope Manager);


        /// <summary>
        /// Apbl members repeat the unprefixed move and position members under an Apbl prefix,
        /// without continual speed, calibration or software limits.
        /// </summary>
        double ApblGetMaxMoveSpeed(IMicroscope Manager);

        double ApblGetMinMoveSpeed(IMicroscope Manager);

        int ApblGetSpeedUnitCount(IMicroscope Manager);

        int ApblStop(IMicroscope Manager);

        int ApblIsOnHWLimit(IMicroscope Manager);

        double ApblGetMaxPosition(IMicroscope Manager);

        double ApblGetMinPosition(IMicroscope Manager);

        double ApblGetPosition(IMicroscope Manager);

        int ApblGetPositionUnitCount(IMicroscope Manager);

        double ApblGetTargetPosition(IMicroscope Manager);

        double ApblMaxDeviation(IMicroscope Manager);

        double ApblStepWidth(IMicroscope Manager);

        double ApblTypicalDeviation(IMicroscope Manager);

        string ApblGetSpeedUnit(IMicroscope Manager, int index);

        string ApblGetPositionUnit(IMicroscope Manager, int index);

        /// <summary>
        /// ApblMove takes a speed as Move does and returns an int code.
        /// </summary>
        int ApblMove(IMicroscope Manager, double moveSpeed);

        double ApblAlignPosition(IMicroscope Manager, double position);

        int ApblSetPosition(IMicroscope Manager, double position, int mode, int timeout);
        int ApblSetPosition(IMicroscope Manager, double position, int mode);

        int ApblIsMonitoring(IMicroscope Manager);

        int ApblIsLocked(IMicroscope Manager);

        int ApblIsBusy(IMicroscope Manager);

        int ApblHasMonitoring(IMicroscope Manager);

        int ApblIsLockedForClient(IMicroscope Manager);

        int ApblIsMonitoringForClient(IMicroscope Manager);

        int ApblLock(IMicroscope Manager);

        int ApblStartMonitoring(IMicroscope Manager);

        int ApblStopMonitoring(IMicroscope Manager);

        int ApblUnlock(IMicroscope Manager);

        int ApblWaitReady(IMicroscope Manager, int timeout);
    }
}
