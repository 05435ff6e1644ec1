using System;
using System.Linq;

namespace SelnoLix
{
    // Microscope control instance
    public class MicManager : IMicController
    {
        // singleton lock
        private static readonly object locker = new object();

        // the only instance of the singleton
        private static MicManager uniqueInstance;

        // get the only instance
        public static MicManager GetInstance()
        {
            // The first null check skips taking the lock once the instance exists, so later calls
            // cost no locking.
            if (uniqueInstance == null)
            {
                // Only one thread at a time can get past this point, so two callers racing on the
                // first call cannot both build an instance.
                lock (locker)
                {
                    // The check is repeated inside the lock because another thread may have
                    // created the instance while this one was waiting at the lock.
                    if (uniqueInstance == null)
                    {
                        // The instance is created lazily on the first call, not when the type
                        // loads.
                        uniqueInstance = new MicManager();
                    }
                }
            }
            // Every caller gets the same object, so state held by the controllers behind it is
            // shared by all users of this manager.
            return uniqueInstance;
        }

        /// <summary> 
        /// Gets maximum combined move speed for the X, Y and Z axis in [mm/s]. The return value 
        /// is always zero if a joystick is used. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetMaxMoveSpeed(IMicroscope Manager)
        {
            // Returns zero while a joystick is in use, so callers should not treat zero as the
            // lower bound for Move.
            return AxisController.GetMaxMoveSpeed(Manager);
        }

        /// <summary> 
        /// Gets minimum combined move speed for the X, Y and Z axis in [mm/s]. The return value 
        /// is always zero if a joystick is used. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetMinMoveSpeed(IMicroscope Manager)
        {
            // Like the maximum, this is zero under joystick control. Read it together with
            // GetMaxMoveSpeed to get the range Move accepts.
            return AxisController.GetMinMoveSpeed(Manager);
        }

        /// <summary> 
        /// Gets the unit of the move speed. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="index">Index of the speed unit. Must lie between 0 and the maximum 
        /// speed unit count minus one (inclusive), which is retrieved by calling 
        /// mic_GetSpeedUnitCount.</param> 
        public string GetSpeedUnit(IMicroscope Manager, int index)
        {
            // Index must be in [0, GetSpeedUnitCount - 1]. For example, a count of 3 allows
            // indices 0, 1 and 2.
            return AxisController.GetSpeedUnit(Manager, index);
        }

        /// <summary> 
        /// Gets the maximum number of available speed units. You may use any unit in the index 
        /// range [0, returned index count-1] with mic_GetSpeedUnit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int GetSpeedUnitCount(IMicroscope Manager)
        {
            // This count is the exclusive upper bound for the index passed to GetSpeedUnit.
            return AxisController.GetSpeedUnitCount(Manager);
        }

        /// <summary> 
        /// Starts the stage movement with the given move speed. This call does not block. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="moveSpeed">Move speed. Must be between the minimum and maximum move 
        /// speed (inclusive).</param> 
        public int Move(IMicroscope Manager, double moveSpeed)
        {
            // Returns without waiting for the motion to finish. The speed must lie within
            // [GetMinMoveSpeed, GetMaxMoveSpeed].
            return AxisController.Move(Manager, moveSpeed);
        }

        /// <summary> 
        /// Issues a Stop command to the axis. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int Stop(IMicroscope Manager)
        {
            // This is the way to end motion started by Move, since Move does not block.
            return AxisController.Stop(Manager);
        }

        /// <summary>
        /// All continual-motion calls below only forward to AxisController and add no checks of
        /// their own.
        /// </summary>
        public double GetContinualAcceleration(IMicroscope Manager)
        {
            return AxisController.GetContinualAcceleration(Manager);
        }

        /// <summary>
        /// Pass an index that is below GetContinualAccelerationUnitCount.
        /// </summary>
        public string GetContinualAccelerationUnit(IMicroscope Manager, int index)
        {
            return AxisController.GetContinualAccelerationUnit(Manager, index);
        }

        /// <summary>
        /// Exclusive upper bound for the index given to GetContinualAccelerationUnit.
        /// </summary>
        public int GetContinualAccelerationUnitCount(IMicroscope Manager)
        {
            return AxisController.GetContinualAccelerationUnitCount(Manager);
        }

        /// <summary>
        /// Forwards the read to AxisController unchanged.
        /// </summary>
        public double GetContinualSpeed(IMicroscope Manager)
        {
            return AxisController.GetContinualSpeed(Manager);
        }

        /// <summary>
        /// Pass an index that is below GetContinualSpeedUnitCount.
        /// </summary>
        public string GetContinualSpeedUnit(IMicroscope Manager, int index)
        {
            return AxisController.GetContinualSpeedUnit(Manager, index);
        }

        /// <summary>
        /// Exclusive upper bound for the index given to GetContinualSpeedUnit.
        /// </summary>
        public int GetContinualSpeedUnitCount(IMicroscope Manager)
        {
            return AxisController.GetContinualSpeedUnitCount(Manager);
        }

        /// <summary>
        /// Forwards the read to AxisController unchanged.
        /// </summary>
        public double GetContinualStartSpeed(IMicroscope Manager)
        {
            return AxisController.GetContinualStartSpeed(Manager);
        }

        /// <summary>
        /// Pass an index that is below GetContinualStartSpeedUnitCount.
        /// </summary>
        public string GetContinualStartSpeedUnit(IMicroscope Manager, int index)
        {
            return AxisController.GetContinualStartSpeedUnit(Manager, index);
        }

        /// <summary>
        /// Exclusive upper bound for the index given to GetContinualStartSpeedUnit.
        /// </summary>
        public int GetContinualStartSpeedUnitCount(IMicroscope Manager)
        {
            return AxisController.GetContinualStartSpeedUnitCount(Manager);
        }

        /// <summary>
        /// Upper value reported for the continual acceleration. It pairs with
        /// GetMinContinualAcceleration.
        /// </summary>
        public double GetMaxContinualAcceleration(IMicroscope Manager)
        {
            return AxisController.GetMaxContinualAcceleration(Manager);
        }

        /// <summary>
        /// Upper value reported for the continual speed. It pairs with GetMinContinualSpeed.
        /// </summary>
        public double GetMaxContinualSpeed(IMicroscope Manager)
        {
            return AxisController.GetMaxContinualSpeed(Manager);
        }

        /// <summary>
        /// Upper value reported for the continual start speed. It pairs with
        /// GetMinContinualStartSpeed.
        /// </summary>
        public double GetMaxContinualStartSpeed(IMicroscope Manager)
        {
            return AxisController.GetMaxContinualStartSpeed(Manager);
        }

        /// <summary>
        /// Lower value reported for the continual acceleration.
        /// </summary>
        public double GetMinContinualAcceleration(IMicroscope Manager)
        {
            return AxisController.GetMinContinualAcceleration(Manager);
        }

        /// <summary>
        /// Lower value reported for the continual speed.
        /// </summary>
        public double GetMinContinualSpeed(IMicroscope Manager)
        {
            return AxisController.GetMinContinualSpeed(Manager);
        }

        /// <summary>
        /// Lower value reported for the continual start speed.
        /// </summary>
        public double GetMinContinualStartSpeed(IMicroscope Manager)
        {
            return AxisController.GetMinContinualStartSpeed(Manager);
        }

        /// <summary>
        /// The value is passed through as given, with no clamping here against the min and max
        /// getters.
        /// </summary>
        public int SetContinualAcceleration(IMicroscope Manager, double continualAcceleration)
        {
            return AxisController.SetContinualAcceleration(Manager, continualAcceleration);
        }

        /// <summary>
        /// The value is passed through as given, with no clamping here.
        /// </summary>
        public int SetContinualSpeed(IMicroscope Manager, double continualSpeed)
        {
            return AxisController.SetContinualSpeed(Manager, continualSpeed);
        }

        /// <summary>
        /// The parameter is named continualSpeed but is forwarded as the start speed.
        /// </summary>
        public int SetContinualStartSpeed(IMicroscope Manager, double continualSpeed)
        {
            return AxisController.SetContinualStartSpeed(Manager, continualSpeed);
        }


        /// <summary> 
        /// Checks if the axis is on its hardware limit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int IsOnHWLimit(IMicroscope Manager)
        {
            // The result is an int status, not a bool, as for the other Is/Has calls here.
            return AxisController.IsOnHWLimit(Manager);
        }

        public double AlignPosition(IMicroscope Manager, double position)
        {
            // Forwards the position to AxisController and returns the value it computes.
            return AxisController.AlignPosition(Manager, position);
        }

        /// <summary> 
        /// Gets the maximum position of the axis. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetMaxPosition(IMicroscope Manager)
        {
            // Upper end of the range that SetPosition in absolute mode should target.
            return AxisController.GetMaxPosition(Manager);
        }

        /// <summary> 
        /// Gets the minimum position of the axis. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetMinPosition(IMicroscope Manager)
        {
            // Lower end of the range that SetPosition in absolute mode should target.
            return AxisController.GetMinPosition(Manager);
        }

        /// <summary> 
        /// Gets the current position of the axis. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetPosition(IMicroscope Manager)
        {
            // While a positioning command is running, this can differ from GetTargetPosition.
            return AxisController.GetPosition(Manager);
        }

        /// <summary> 
        /// Gets the unit of the position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="index">Index of the position unit. Must lie between 0 and the maximum 
        /// position unit count minus one (inclusive), which is retrieved by calling 
        /// mic_GetPositionUnitCount.</param> 
        public string GetPositionUnit(IMicroscope Manager, int index)
        {
            // Index must be in [0, GetPositionUnitCount - 1].
            return AxisController.GetPositionUnit(Manager, index);
        }

        /// <summary> 
        /// Gets the maximum number of available position units. You may use any unit in the 
        ///  index range [0, returned index count-1] with mic_GetPositionUnit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int GetPositionUnitCount(IMicroscope Manager)
        {
            // Exclusive upper bound for the index passed to GetPositionUnit.
            return AxisController.GetPositionUnitCount(Manager);
        }

        /// <summary> 
        /// Gets the target position (it can only be different from the current position during a positioning command).
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetTargetPosition(IMicroscope Manager)
        {
            // Equal to GetPosition except while a positioning command is running.
            return AxisController.GetTargetPosition(Manager);
        }

        /// <summary> 
        /// Gets the maximum deviation of the target position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double MaxDeviation(IMicroscope Manager)
        {
            // Forwards to AxisController without any conversion.
            return AxisController.MaxDeviation(Manager);
        }

        /// <summary> 
        /// Sets the axis to the given position and stops at the given position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="position">Position in the valid stage range which will be driven to.</param> 
        /// <param name="mode">0 is absolute, 1 is relative.</param> 
        public int SetPosition(IMicroscope Manager, double position, int mode)
        {
            // Mode 0 treats position as absolute and mode 1 as an offset. For example, at 10 a
            // call with mode 1 and position 2 targets 12.
            return AxisController.SetPosition(Manager, position, mode);
        }

        /// <summary> 
        /// Sets the axis to the given position and stops at the given position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="position">Position in the valid stage range which will be driven to.</param> 
        /// <param name="mode">0 is absolute, 1 is relative.</param> 
        /// <param name="timeout">Timeout until receive position.</param> 
        public int SetPosition(IMicroscope Manager, double position, int mode, int timeout)
        {
            // Same as the three-argument overload, but the timeout is also forwarded to bound the
            // wait for the position.
            return AxisController.SetPosition(Manager, position, mode, timeout);
        }

        /// <summary> 
        /// Gets the stepwidth of steps the axis can drive. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double StepWidth(IMicroscope Manager)
        {
            // Smallest step the axis can drive, as reported by AxisController.
            return AxisController.StepWidth(Manager);
        }

        /// <summary> 
        /// Gets the typical deviation of the axis. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double TypicalDeviation(IMicroscope Manager)
        {
            // Forwards to AxisController unchanged.
            return AxisController.TypicalDeviation(Manager);
        }

        /// <summary> 
        /// Gets whether the axis has an on/off switch. Currently, this is always false and this function is only useful for future compatibility. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int HasOnOff(IMicroscope Manager)
        {
            // Per its summary this currently reports false, which also makes GetOnOff and SetOnOff
            // irrelevant.
            return AxisController.HasOnOff(Manager);
        }

        /// <summary> 
        /// Checks if the system supports a load workset command. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int HasLoadWork(IMicroscope Manager)
        {
            // Forwards to AxisController unchanged.
            return AxisController.HasLoadWork(Manager);
        }

        /// <summary> 
        /// Gets whether the axis has a software limit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int HasSWLimit(IMicroscope Manager)
        {
            // If this reports no software limit, IsOnSWLimit stays false.
            return AxisController.HasSWLimit(Manager);
        }

        /// <summary> 
        /// Checks if the stage is on its software limit. This is always false for microscopes which do not have a software limit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int IsOnSWLimit(IMicroscope Manager)
        {
            // Always false on hardware without a software limit, so check HasSWLimit first.
            return AxisController.IsOnSWLimit(Manager);
        }

        /// <summary> 
        /// Checks whether the directions of the axis is right left inversed or not. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int CoordinateDirection(IMicroscope Manager)
        {
            // Forwards the direction flag from AxisController.
            return AxisController.CoordinateDirection(Manager);
        }

        /// <summary> 
        /// Gets whether the stage is a closed loop model. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ClosedLoop(IMicroscope Manager)
        {
            // Forwards to AxisController unchanged.
            return AxisController.ClosedLoop(Manager);
        }

        /// <summary> 
        /// Gets whether the axis has an handwheel on/off switch. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int HasHandwheelOnOff(IMicroscope Manager)
        {
            // Query this before calling GetHandwheelOnOff or SetHandwheelOnOff.
            return AxisController.HasHandwheelOnOff(Manager);
        }

        /// <summary> 
        /// Starts a calibration. This call does not block. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="calMode">The type of calibration to perform. 0 is FULL Calibration, 1 is PART Calibration.</param>
        /// <param name="cmdMode">MIC_COMMAND_MODE_ASYNC (0) - The command will be issued, but control immediately 
        /// returns to the caller (which must be begin event loop). To get a notifica-
        /// tion when the action is finished, use a mic_StateMgr::Hitch API call to 
        /// listen for state changes in order to catch the MIC_STATE_READY notifi-
        /// cation of the target Manager. MIC_COMMAND_MODE_SYNC (1) - The command 
        /// will trigger the action and then, blocks until the camera driver reports 
        /// MIC_STATE_READY state.</param>
        public int Calibrate(IMicroscope Manager, int calMode, int cmdMode)
        {
            // calMode 0 is full and 1 is partial. With cmdMode 0 the call returns at once and
            // completion must be caught through a ready-state notification. With cmdMode 1 it
            // blocks until ready.
            return AxisController.Calibrate(Manager, calMode, cmdMode);
        }

        /// <summary>
        /// Starts a calibration. This call does not block. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="calMode">The type of calibration to perform. 0 is FULL Calibration, 1 is PART Calibration.</param>
        /// <param name="cmdMode">MIC_COMMAND_MODE_ASYNC (0) - The command will be issued, but control immediately 
        /// returns to the caller (which must be begin event loop). To get a notifica-
        /// tion when the action is finished, use a mic_StateMgr::Hitch API call to 
        /// listen for state changes in order to catch the MIC_STATE_READY notifi-
        /// cation of the target Manager. MIC_COMMAND_MODE_SYNC (1) - The command 
        /// will trigger the action and then, blocks until the camera driver reports 
        /// MIC_STATE_READY state.</param>
        /// <param name="timeout">Timeout until calibration is finish, only for MIC_COMMAND_MODE_SYNC.</param> 
        public int Calibrate(IMicroscope Manager, int calMode, int cmdMode, int timeout)
        {
            // The timeout only has an effect with cmdMode 1, the synchronous mode.
            return AxisController.Calibrate(Manager, calMode, cmdMode, timeout);
        }

        /// <summary> 
        /// Enables/disables the specified software limit of the axis. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="enable">True to enable the software limit, false to disable it.</param> 
        public int EnableSWLimit(IMicroscope Manager, bool upper, bool enable)
        {
            // upper selects which limit to change: true for the upper limit, false for the lower
            // one.
            return AxisController.EnableSWLimit(Manager, upper, enable);
        }

        /// <summary> 
        /// Gets whether the axis has an handwheel on/off switch. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int GetHandwheelOnOff(IMicroscope Manager)
        {
            // Returns the current clutch state, which SetHandwheelOnOff changes.
            return AxisController.GetHandwheelOnOff(Manager);
        }

        /// <summary> 
        /// Calculates the origin of the measurement when the new origin in origin is passed 
        /// to the function. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetMeasurementOrigin(IMicroscope Manager)
        {
            // Forwards to AxisController. The value is the origin that SetMeasurementOrigin sets.
            return AxisController.GetMeasurementOrigin(Manager);
        }

        /// <summary> 
        /// Retrieves the position relative to the origin of the measurement. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetMeasurementPosition(IMicroscope Manager)
        {
            // The position relative to the measurement origin, so it depends on
            // SetMeasurementOrigin.
            return AxisController.GetMeasurementPosition(Manager);
        }

        /// <summary> 
        /// Gets whether the axis is turned on. Currently, this is irrelevant, as hasOnOff will always return false. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int GetOnOff(IMicroscope Manager)
        {
            // Irrelevant while HasOnOff reports false.
            return AxisController.GetOnOff(Manager);
        }

        /// <summary> 
        /// Gets the specified software limit in [mm] 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double GetSWLimit(IMicroscope Manager, bool upper)
        {
            // upper picks the limit to read. The value is in mm.
            return AxisController.GetSWLimit(Manager, upper);
        }

        /// <summary> 
        /// Checks whether the specified software limit is enabled. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int IsSWLimitEnabled(IMicroscope Manager, bool upper)
        {
            // upper picks which limit's enabled state is returned.
            return AxisController.IsSWLimitEnabled(Manager, upper);
        }

        /// <summary> 
        /// Sets the axis handwheel on/off switch state. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="onOff">True to set the handwheel clutch to on (handwheel axis and drive axis are coupled), false to set it to off (handwheel and drive axis are decoupled).</param> 
        public int SetHandwheelOnOff(IMicroscope Manager, bool onOff)
        {
            // true couples the handwheel to the drive, false decouples them.
            return AxisController.SetHandwheelOnOff(Manager, onOff);
        }

        /// <summary> 
        /// Sets the origin of the measurement. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int SetMeasurementOrigin(IMicroscope Manager, double origin)
        {
            // Changing the origin shifts every later GetMeasurementPosition result.
            return AxisController.SetMeasurementOrigin(Manager, origin);
        }

        /// <summary> 
        /// Sets the position relative to the origin of the measurement. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int SetMeasurementPosition(IMicroscope Manager, double position)
        {
            // Forwards to AxisController unchanged.
            return AxisController.SetMeasurementPosition(Manager, position);
        }

        /// <summary> 
        /// Turn the Z axis on or off. Currently, this is irrelevant, as HasOnOff will always return false. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="onOff">True to set the Z axis to on (Z axis has power), false to set it to off (Z axis power turned off).</param> 
        public int SetOnOff(IMicroscope Manager, bool onOff)
        {
            // Has no effect in practice while HasOnOff reports false.
            return AxisController.SetOnOff(Manager, onOff);
        }

        /// <summary> 
        /// Sets the software limit in [mm]. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param>
        public int SetSWLimit(IMicroscope Manager, bool upper, double limit)
        {
            // upper selects the limit. The limit is given in mm.
            return AxisController.SetSWLimit(Manager, upper, limit);
        }

        /// <summary> 
        /// Checks if the axis ZDriver is monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverIsMonitoring(IMicroscope Manager)
        {
            // ZDriver monitoring is what ZDriverWaitReady relies on.
            return AxisController.ZDriverIsMonitoring(Manager);
        }

        /// <summary> 
        /// Checks if the axis ZDriver is locked. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverIsLocked(IMicroscope Manager)
        {
            // This is the global lock state. Use ZDriverIsLockedForClient for the lock state as
            // seen by this client.
            return AxisController.ZDriverIsLocked(Manager);
        }

        /// <summary> 
        /// Checks if the axis ZDriver is busy. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverIsBusy(IMicroscope Manager)
        {
            // Forwards the busy state from AxisController.
            return AxisController.ZDriverIsBusy(Manager);
        }

        /// <summary> 
        /// Checks whether the axis ZDriver monitoring capacities. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverHasMonitoring(IMicroscope Manager)
        {
            // If this reports no monitoring, ZDriverStartMonitoring and ZDriverWaitReady cannot be
            // used meaningfully.
            return AxisController.ZDriverHasMonitoring(Manager);
        }

        /// <summary> 
        /// Checks if the axis ZDriver is locked for the requesting client (MTBClientAPI). This is the MTB Client API specific counterpart of mic_ZDriverIsLocked, which returns the 
        /// lock state for a specific client. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverIsLockedForClient(IMicroscope Manager)
        {
            // This is the per-client counterpart of ZDriverIsLocked.
            return AxisController.ZDriverIsLockedForClient(Manager);
        }

        /// <summary> 
        /// Checks if the axis ZDriver is monitoring for the requesting client (MTBClientAPI). This is the MTB Client API specific counterpart of mic_ZDriverIsMonitoring, which returns the monitoring state for a specific client. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverIsMonitoringForClient(IMicroscope Manager)
        {
            // This is the per-client counterpart of ZDriverIsMonitoring.
            return AxisController.ZDriverIsMonitoringForClient(Manager);
        }

        /// <summary> 
        /// Locks the axis ZDriver, preventing access by others. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverLock(IMicroscope Manager)
        {
            // Pair this with ZDriverUnlock. Other applications are kept out until the unlock.
            return AxisController.ZDriverLock(Manager);
        }

        /// <summary> 
        /// Starts axis ZDriver monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverStartMonitoring(IMicroscope Manager)
        {
            // Must be called before ZDriverWaitReady.
            return AxisController.ZDriverStartMonitoring(Manager);
        }

        /// <summary> 
        /// Stops axis ZDriver monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverStopMonitoring(IMicroscope Manager)
        {
            // After stopping, ZDriverWaitReady no longer has monitoring to rely on.
            return AxisController.ZDriverStopMonitoring(Manager);
        }

        /// <summary> 
        /// Unlocks the axis ZDriver, allowing access by other applications. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ZDriverUnlock(IMicroscope Manager)
        {
            // Releases the lock taken with ZDriverLock.
            return AxisController.ZDriverUnlock(Manager);
        }

        /// <summary> 
        /// Waits until the ZDriver is ready, or until the specified timeout expires. To use this function you have to start ZDriver monitoring with mic_ZDriverStartMonitoring before. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="timeout">The duration in milliseconds to wait.</param> 
        public int ZDriverWaitReady(IMicroscope Manager, int timeout)
        {
            // Requires ZDriverStartMonitoring to have been called first. The timeout is in
            // milliseconds.
            return AxisController.ZDriverWaitReady(Manager, timeout);
        }

        //************** OBJECTIVE 
        /// <summary> 
        /// Returns the absolute position of the Turret. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveAbsPosition(IMicroscope Manager)
        {
            // Forwards the turret position from ObjectiveController.
            return ObjectiveController.ObjectiveAbsPosition(Manager);
        }

        /// <summary> 
        /// Returns the minimum valid position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveMinPosition(IMicroscope Manager)
        {
            // Lower bound for the position given to ObjectiveSetPosition.
            return ObjectiveController.ObjectiveMinPosition(Manager);
        }

        /// <summary> 
        /// Returns the maximum valid position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveMaxPosition(IMicroscope Manager)
        {
            // Upper bound for the position given to ObjectiveSetPosition.
            return ObjectiveController.ObjectiveMaxPosition(Manager);
        }

        /// <summary> 
        /// Sets the turret to the given magnification. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="position">New position in the range obtained with the functions above.</param> 
        /// <param name="mode">0 = MIC_SELECT_FIRST, 1 = MIC_SELECT_NEXT_MATCH, 2 = MIC_SELECT_LAST.
        /// In position mode MIC_SELECT_FIRST the selection will start from the first element in the turret. This selection mode is useful when other tracks elements beside
        /// the turret exist.
        /// In position mode MIC_SELECT_NEXT_MATCH the selection will be are more accurate since the selection will start from the current element.
        /// In position mode MIC_SELECT_LAST the selection will start from the last element in the turret. 
        /// This selection mode is useful when other tracks elements beside the turret exist. </param>
        /// <param name="timeout">Timeout until receive position.</param> 
        public int ObjectiveSetPosition(IMicroscope Manager, int position, int mode, int timeout)
        {
            // Mode 0 searches from the first element, 1 from the current element, and 2 from the
            // last. The timeout bounds the wait.
            return ObjectiveController.ObjectiveSetPosition(Manager, position, mode, timeout);
        }

        /// <summary> 
        /// Sets the turret to the given magnification. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="position">New position in the range obtained with the functions above.</param> 
        /// <param name="mode">0 = MIC_SELECT_FIRST, 1 = MIC_SELECT_NEXT_MATCH, 2 = MIC_SELECT_LAST.
        /// In position mode MIC_SELECT_FIRST the selection will start from the first element in the turret. This selection mode is useful when other tracks elements beside
        /// the turret exist.
        /// In position mode MIC_SELECT_NEXT_MATCH the selection will be are more accurate since the selection will start from the current element.
        /// In position mode MIC_SELECT_LAST the selection will start from the last element in the turret. 
        /// This selection mode is useful when other tracks elements beside the turret exist. </param>
        public int ObjectiveSetPosition(IMicroscope Manager, int position, int mode)
        {
            // Same as the overload above, but without a timeout.
            return ObjectiveController.ObjectiveSetPosition(Manager, position, mode);
        }

        /// <summary> 
        /// Checks if the turret is monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveIsMonitoring(IMicroscope Manager)
        {
            // Forwards to ObjectiveController unchanged.
            return ObjectiveController.ObjectiveIsMonitoring(Manager);
        }

        /// <summary> 
        /// Checks if the turret is locked. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveIsLocked(IMicroscope Manager)
        {
            // This is the global lock state. ObjectiveIsLockedForClient gives the state for this
            // client.
            return ObjectiveController.ObjectiveIsLocked(Manager);
        }

        /// <summary> 
        /// Checks if the turret is ready. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveIsBusy(IMicroscope Manager)
        {
            // Despite the summary, this is the busy query.
            return ObjectiveController.ObjectiveIsBusy(Manager);
        }

        /// <summary> 
        /// Checks whether the turret has monitoring capacities. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveHasMonitoring(IMicroscope Manager)
        {
            // Check this before relying on ObjectiveWaitReady.
            return ObjectiveController.ObjectiveHasMonitoring(Manager);
        }

        /// <summary> 
        /// This is the MTB Client API specific counterpart of mic_ObjectiveIsLocked, 
        /// which returns the lock state for a specific client. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveIsLockedForClient(IMicroscope Manager)
        {
            // This is the per-client counterpart of ObjectiveIsLocked.
            return ObjectiveController.ObjectiveIsLockedForClient(Manager);
        }

        /// <summary> 
        /// This is the MTB Client API specific counterpart of mic_ObjectiveIsMonitoring, 
        /// which returns the monitoring state for a specific client. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveIsMonitoringForClient(IMicroscope Manager)
        {
            // This is the per-client counterpart of ObjectiveIsMonitoring.
            return ObjectiveController.ObjectiveIsMonitoringForClient(Manager);
        }

        /// <summary> 
        /// Locks the turret, preventing access by others. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveLock(IMicroscope Manager)
        {
            // Pair this with ObjectiveUnlock.
            return ObjectiveController.ObjectiveLock(Manager);
        }

        /// <summary> 
        /// Starts turret monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveStartMonitoring(IMicroscope Manager)
        {
            // Must be called before ObjectiveWaitReady.
            return ObjectiveController.ObjectiveStartMonitoring(Manager);
        }

        /// <summary> 
        /// Stops turret monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveStopMonitoring(IMicroscope Manager)
        {
            // Ends the monitoring started by ObjectiveStartMonitoring.
            return ObjectiveController.ObjectiveStopMonitoring(Manager);
        }

        /// <summary> 
        /// Unlocks the given Manager instance, allowing access by other applications. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ObjectiveUnlock(IMicroscope Manager)
        {
            // Releases the lock taken with ObjectiveLock.
            return ObjectiveController.ObjectiveUnlock(Manager);
        }

        /// <summary> 
        /// Waits until the movement is finished. To use this function, you have to start monitoring with mic_ObjectiveStartMonitoring before. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="timeout">The maximum amount of ms to wait.</param> 
        public int ObjectiveWaitReady(IMicroscope Manager, int timeout)
        {
            // Requires monitoring to have been started first. The timeout is in milliseconds.
            return ObjectiveController.ObjectiveWaitReady(Manager, timeout);
        }


        //***************** LAMPS
        /// <summary> 
        /// Gets the currently Lamp type as a bitmaskof set bits. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampType(IMicroscope Manager)
        {
            // The result is a bitmask, so test individual bits rather than comparing the whole
            // value.
            return LampController.LampType(Manager);
        }

        /// <summary> 
        /// Checks whether the lamp is active or not. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampIsActive(IMicroscope Manager)
        {
            // Forwards to LampController unchanged.
            return LampController.LampIsActive(Manager);
        }

        /// <summary> 
        /// Gets the currently connected light path location: MIC_ILLUMINATION_NONE, MIC_ILLUMINATION_TL, MIC_ILLUMINATION_RL, or MIC_ILLUMINATION_ALL.
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampLightPathLocation(IMicroscope Manager)
        {
            // Returns one of the NONE, TL, RL or ALL light path constants.
            return LampController.LampLightPathLocation(Manager);
        }

        /// <summary> 
        /// Checks whether the lamp has remote capacities. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampHasRemote(IMicroscope Manager)
        {
            // Check this before calling LampSetRemote.
            return LampController.LampHasRemote(Manager);
        }

        /// <summary> 
        /// Checks whether the lamp has On/Off switching (will always return 0 in ISS). 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampHasOnOff(IMicroscope Manager)
        {
            // Check this before calling LampSetOnOff or LampGetOnOff.
            return LampController.LampHasOnOff(Manager);
        }

        /// <summary> 
        /// Checks whether the lamp has a 3200K filter. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampHas3200K(IMicroscope Manager)
        {
            // Check this before calling LampGet3200K or LampSet3200K.
            return LampController.LampHas3200K(Manager);
        }

        /// <summary> 
        /// Gets the state of the 3200K filter. The lamp must have one (check with mic_LampHas3200K). 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampGet3200K(IMicroscope Manager)
        {
            // Only meaningful when LampHas3200K reports a filter.
            return LampController.LampGet3200K(Manager);
        }

        /// <summary> 
        /// Gets whether the lamp is on. The lamp must support On/Off switching (check with mic_LampHasSwitching). This is always true currently. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampGetOnOff(IMicroscope Manager)
        {
            // Only meaningful when the lamp supports on/off switching.
            return LampController.LampGetOnOff(Manager);
        }

        /// <summary> 
        /// Gets the remote switch state. This is always true if the lamp has remote capacities, so [LampHasRemote(Manager)==true] 
        /// </summary>
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampGetRemote(IMicroscope Manager)
        {
            // Forwards the remote switch state from LampController.
            return LampController.LampGetRemote(Manager);
        }

        /// <summary> 
        /// Sets the lamp remote switch state. The lamp must have remote capacities (check with mic_LampHasRemote first). 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="onOff">True to set the remote switch state to remote.</param> 
        public int LampSetRemote(IMicroscope Manager, bool onOff)
        {
            // Requires LampHasRemote to report remote support.
            return LampController.LampSetRemote(Manager, onOff);
        }

        /// <summary> 
        /// Sets the 3200K filter on/off. The lamp must have a 3200K filter. This call does not block. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="onOff">True to turn the filter on, false to turn it off.</param> 
        /// <param name="mode">MIC_COMMAND_MODE_ASYNC (0) - The command will be issued, but 
        /// control immediately returns to the caller (which must be begin event loop). 
        /// To get a notification when the action is finished, use a mic_StateMgr::Hitch 
        /// API call to listen for state changes in order to catch the 
        /// MIC_STATE_READY notification of the target Manager. MIC_COMMAND_MODE_SYNC 
        /// (1) - The command will trigger the action and then, blocks until the camera 
        /// driver reports MIC_STATE_READY state.</param>
        public int LampSet3200K(IMicroscope Manager, bool onOff, int mode)
        {
            // mode 0 returns at once and mode 1 blocks until ready. There is no timeout in this
            // overload.
            return LampController.LampSet3200K(Manager, onOff, mode);
        }

        /// <summary> 
        /// Sets the On/Off switch of the lamp. The lamp must support On/Off switching (check with mic_LampHasSwitching first). 
        /// You may use this call to switch the light source on or off, but you must not call it too frequently. The maximum number of lamp switchings is limited and 
        /// switching the lamps frequently will reduce their life time. 
        /// This method does not block. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="onOff">True to turn the lamp on, false to turn it off.</param> 
        /// <param name="mode">MIC_COMMAND_MODE_ASYNC (0) - The command will be issued, but 
        /// control immediately returns to the caller (which must be begin event loop). 
        /// To get a notification when the action is finished, use a mic_StateMgr::Hitch 
        /// API call to listen for state changes in order to catch the 
        /// MIC_STATE_READY notification of the target Manager. MIC_COMMAND_MODE_SYNC 
        /// (1) - The command will trigger the action and then, blocks until the camera 
        /// driver reports MIC_STATE_READY state.</param>
        public int LampSetOnOff(IMicroscope Manager, bool onOff, int mode)
        {
            // Each switch counts against the lamp's limited switching life, so avoid calling this
            // in tight loops.
            return LampController.LampSetOnOff(Manager, onOff, mode);
        }

        /// <summary> 
        /// Sets the 3200K filter on/off. The lamp must have a 3200K filter. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="onOff">True to turn the filter on, false to turn it off.</param> 
        /// <param name="mode">MIC_COMMAND_MODE_ASYNC (0) - The command will be issued, but 
        /// control immediately returns to the caller (which must be begin event loop). 
        /// To get a notification when the action is finished, use a mic_StateMgr::Hitch 
        /// API call to listen for state changes in order to catch the 
        /// MIC_STATE_READY notification of the target Manager. MIC_COMMAND_MODE_SYNC 
        /// (1) - The command will trigger the action and then, blocks until the camera 
        /// driver reports MIC_STATE_READY state.</param>
        /// <param name="timeout">Timeout until set is finish, only for MIC_COMMAND_MODE_SYNC.</param> 
        public int LampSet3200K(IMicroscope Manager, bool onOff, int mode, int timeout)
        {
            // The timeout only applies in sync mode (1).
            return LampController.LampSet3200K(Manager, onOff, mode, timeout);
        }

        /// <summary> 
        /// Sets the On/Off switch of the lamp. The lamp must support On/Off switching 
        /// (check with mic_LampHasSwitching first). 
        /// You may use this call to switch the light source on or off, but you must not 
        /// call it too frequently. The maximum number of lamp switchings is limited and 
        /// switching the lamps frequently will reduce their life time. 
        /// This method does not block. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="onOff">True to turn the lamp on, false to turn it off.</param> 
        /// <param name="mode">MIC_COMMAND_MODE_ASYNC (0) - The command will be issued, but 
        /// control immediately returns to the caller (which must be begin event loop). 
        /// To get a notification when the action is finished, use a mic_StateMgr::Hitch 
        /// API call to listen for state changes in order to catch the 
        /// MIC_STATE_READY notification of the target Manager. MIC_COMMAND_MODE_SYNC 
        /// (1) - The command will trigger the action and then, blocks until the camera 
        /// driver reports MIC_STATE_READY state.</param>
        /// <param name="timeout">Timeout until set is finish, only for MIC_COMMAND_MODE_SYNC.</param> 
        public int LampSetOnOff(IMicroscope Manager, bool onOff, int mode, int timeout)
        {
            // The timeout only applies in sync mode (1). The same limit on switching frequency
            // applies here.
            return LampController.LampSetOnOff(Manager, onOff, mode, timeout);
        }

        /// <summary> 
        /// Checks if the lamp is on its hardware limit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampIsOnHWLimit(IMicroscope Manager)
        {
            // Forwards to LampController unchanged.
            return LampController.LampIsOnHWLimit(Manager);
        }

        /// <summary> 
        /// Gets the maximum position value for the motorized lamp device. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double LampGetMaxPosition(IMicroscope Manager)
        {
            // Upper bound for the position given to LampSetPosition.
            return LampController.LampGetMaxPosition(Manager);
        }

        /// <summary> 
        /// Gets the minimum position value for the motorized lamp device. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double LampGetMinPosition(IMicroscope Manager)
        {
            // Lower bound for the position given to LampSetPosition.
            return LampController.LampGetMinPosition(Manager);
        }

        /// <summary> 
        /// Gets the current position of the motorized lamp device. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double LampGetPosition(IMicroscope Manager)
        {
            // During a positioning command this may differ from LampGetTargetPosition.
            return LampController.LampGetPosition(Manager);
        }

        /// <summary> 
        /// Gets the maximum number of available position units. You may use any unit index in the range [0, returned index count-1] with Manager.LampGetPositionUnit 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampGetPositionUnitCount(IMicroscope Manager)
        {
            // Exclusive upper bound for the index given to LampGetPositionUnit.
            return LampController.LampGetPositionUnitCount(Manager);
        }

        /// <summary> 
        /// Gets the target position of the motorized lamp device (it can only be different from the current position during a positioning command). 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double LampGetTargetPosition(IMicroscope Manager)
        {
            // Equal to LampGetPosition except while a positioning command is running.
            return LampController.LampGetTargetPosition(Manager);
        }

        /// <summary> 
        /// Gets the maximum deviation of the target position for the motorized lamp device. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double LampMaxDeviation(IMicroscope Manager)
        {
            // Forwards to LampController unchanged.
            return LampController.LampMaxDeviation(Manager);
        }

        /// <summary> 
        /// Gets the step size of the motorized lamp device. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double LampStepWidth(IMicroscope Manager)
        {
            // Forwards to LampController unchanged.
            return LampController.LampStepWidth(Manager);
        }

        /// <summary> 
        /// Gets the typical deviation of the target position for the motorized lamp device. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double LampTypicalDeviation(IMicroscope Manager)
        {
            // Forwards to LampController unchanged.
            return LampController.LampTypicalDeviation(Manager);
        }

        /// <summary> 
        /// Gets the position units. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="index">Index of the position unit. Must lie between 0 and the maximum 
        /// position unit count minus one (inclusive), which is retrieved by calling 
        /// mic_LampGetPositionUnitCount.</param> 
        public string LampGetPositionUnit(IMicroscope Manager, int index)
        {
            // Index must be in [0, LampGetPositionUnitCount - 1].
            return LampController.LampGetPositionUnit(Manager, index);
        }

        /// <summary>
        /// Sets the motorized lamp device position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param>
        /// <param name="position">The position to set.</param> 
        /// <param name="mode">Setting mode. Must be one of the following settings:
        /// MIC_SELECT_FIRST (0) - Select first component, 
        /// MIC_SELECT_NEXT_MATCH (1) - Select next match, 
        /// MIC_SELECT_LAST (2) - Select last component.</param> 
        public int LampSetPosition(IMicroscope Manager, double position, int mode)
        {
            // mode here is a selection mode (first, next match or last), not absolute versus
            // relative as for the axis.
            return LampController.LampSetPosition(Manager, position, mode);
        }

        /// <summary> 
        /// Sets the motorized lamp device position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="position">The position to set.</param> 
        /// <param name="mode">Setting mode. Must be one of the following settings:
        /// MIC_SELECT_FIRST (0) - Select first component, 
        /// MIC_SELECT_NEXT_MATCH (1) - Select next match, 
        /// MIC_SELECT_LAST (2) - Select last component.</param> 
        /// <param name="timeout">Timeout until set position is finish.</param> 
        public int LampSetPosition(IMicroscope Manager, double position, int mode, int timeout)
        {
            // Same as the overload above, with the timeout forwarded.
            return LampController.LampSetPosition(Manager, position, mode, timeout);
        }

        /// <summary> 
        /// Checks if the motorized lamp device component is monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampIsMonitoring(IMicroscope Manager)
        {
            // Forwards to LampController unchanged.
            return LampController.LampIsMonitoring(Manager);
        }

        /// <summary> 
        /// Checks if the motorized lamp device is locked. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampIsLocked(IMicroscope Manager)
        {
            // This is the global lock state. LampIsLockedForClient gives the state for this
            // client.
            return LampController.LampIsLocked(Manager);
        }

        /// <summary> 
        /// Checks if the motorized lamp device is ready. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampIsBusy(IMicroscope Manager)
        {
            // Despite the summary, this is the busy query.
            return LampController.LampIsBusy(Manager);
        }

        /// <summary> 
        /// Checks whether the motorized lamp device has monitoring capacities. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampHasMonitoring(IMicroscope Manager)
        {
            // Check this before relying on LampWaitReady.
            return LampController.LampHasMonitoring(Manager);
        }

        /// <summary> 
        /// Checks if the motorized lamp device is locked for the requesting client (MTBClientAPI). This is the MTB Client API specific counterpart of mic_LampIsLocked, which returns the 
        /// lock state for a specific client. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampIsLockedForClient(IMicroscope Manager)
        {
            // This is the per-client counterpart of LampIsLocked.
            return LampController.LampIsLockedForClient(Manager);
        }

        /// <summary> 
        /// Checks if the LAMP device is monitoring for the requesting client (MTBClientAPI). This is the MTB Client API specific counterpart of mic_LampIsMonitoring, which returns the 
        /// monitoring state for a specific client. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampIsMonitoringForClient(IMicroscope Manager)
        {
            // This is the per-client counterpart of LampIsMonitoring.
            return LampController.LampIsMonitoringForClient(Manager);
        }

        /// <summary> 
        /// Locks the motorized lamp device, preventing access by others. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampLock(IMicroscope Manager)
        {
            // Pair this with LampUnlock.
            return LampController.LampLock(Manager);
        }

        /// <summary> 
        /// Starts motorized lamp device monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampStartMonitoring(IMicroscope Manager)
        {
            // Start this before calling LampWaitReady.
            return LampController.LampStartMonitoring(Manager);
        }

        /// <summary> 
        /// Stops motorized lamp device monitoring. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampStopMonitoring(IMicroscope Manager)
        {
            // Ends the monitoring started by LampStartMonitoring.
            return LampController.LampStopMonitoring(Manager);
        }

        /// <summary> 
        /// Unlocks the motorized lamp device, allowing access by other applications. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int LampUnlock(IMicroscope Manager)
        {
            // Releases the lock taken with LampLock.
            return LampController.LampUnlock(Manager);
        }

        /// <summary> 
        /// Waits until the motorized lamp device is ready, or until the specified timeout expires. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="timeout">The duration in milliseconds.</param>
        public int LampWaitReady(IMicroscope Manager, int timeout)
        {
            // The timeout is in milliseconds.
            return LampController.LampWaitReady(Manager, timeout);
        }

        //**********************  ILTL
        /// <summary> 
        /// Sets the Lamp ILTL switch. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="enable">True to enable the switch, false to disable it.</param>
        /// <param name="mode">MIC_COMMAND_MODE_ASYNC (0) - The command will be issued, but 
        /// control immediately returns to the caller (which must be begin event loop). 
        /// To get a notification when the action is finished, use a mic_StateMgr::Hitch 
        /// API call to listen for state changes in order to catch the 
        /// MIC_STATE_READY notification of the target Manager. MIC_COMMAND_MODE_SYNC 
        /// (1) - The command will trigger the action and then, blocks until the camera 
        /// driver reports MIC_STATE_READY state.</param>
        public int SetLampILTLSwitch(IMicroscope Manager, bool enable, int mode)
        {
            // mode 0 returns at once and mode 1 blocks until ready.
            return LampController.SetLampILTLSwitch(Manager, enable, mode);
        }

        /// <summary> 
        /// Checks if the ILTLswitch is enabled. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int GetLampILTLSwitch(IMicroscope Manager)
        {
            // Returns the state set by SetLampILTLSwitch.
            return LampController.GetLampILTLSwitch(Manager);
        }

        //******************  APERTURE / FIELD STOP
        /// <summary> 
        /// Gets the maximum combined move speed for aperture/field stop in [mm/s]. The return value is always zero if a joystick is used. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblGetMaxMoveSpeed(IMicroscope Manager)
        {
            // Returns zero while a joystick is in use.
            return ApblController.ApblGetMaxMoveSpeed(Manager);
        }

        /// <summary> 
        /// Gets the minimum combined move speed for aperture/field stop in [mm/s]. The return value is always zero if a joystick is used. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblGetMinMoveSpeed(IMicroscope Manager)
        {
            // Returns zero while a joystick is in use. It pairs with ApblGetMaxMoveSpeed to give
            // the ApblMove range.
            return ApblController.ApblGetMinMoveSpeed(Manager);
        }

        /// <summary> 
        /// Gets the maximum number of available speed units. You may use any unit index in the range [0, returned index count-1] with mic_ApblGetSpeedUnit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblGetSpeedUnitCount(IMicroscope Manager)
        {
            // Exclusive upper bound for the index given to ApblGetSpeedUnit.
            return ApblController.ApblGetSpeedUnitCount(Manager);
        }

        /// <summary> 
        /// Issues a Stop command to the axis. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblStop(IMicroscope Manager)
        {
            // Ends motion started by ApblMove, since ApblMove does not block.
            return ApblController.ApblStop(Manager);
        }

        /// <summary> 
        /// Checks if the axis is on its hardware limit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblIsOnHWLimit(IMicroscope Manager)
        {
            // Forwards to ApblController unchanged.
            return ApblController.ApblIsOnHWLimit(Manager);
        }

        /// <summary> 
        /// Gets the maximum position of the aperture. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblGetMaxPosition(IMicroscope Manager)
        {
            // Upper bound for absolute targets given to ApblSetPosition.
            return ApblController.ApblGetMaxPosition(Manager);
        }

        /// <summary> 
        /// Gets the minimum position of the aperture. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblGetMinPosition(IMicroscope Manager)
        {
            // Lower bound for absolute targets given to ApblSetPosition.
            return ApblController.ApblGetMinPosition(Manager);
        }

        /// <summary> 
        /// Gets the current position of the motorized aperture. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblGetPosition(IMicroscope Manager)
        {
            // May differ from ApblGetTargetPosition while a move is running.
            return ApblController.ApblGetPosition(Manager);
        }

        /// <summary> 
        /// Gets the maximum number of available position units. 
        /// You may use any unit index in the range [0, returned index count-1] with mic_ApblGetPositionUnit. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblGetPositionUnitCount(IMicroscope Manager)
        {
            // Exclusive upper bound for the index given to ApblGetPositionUnit.
            return ApblController.ApblGetPositionUnitCount(Manager);
        }

        /// <summary> 
        /// Gets the target position (it can only be different from the current position during a positioning command). 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblGetTargetPosition(IMicroscope Manager)
        {
            // Equal to ApblGetPosition except while a positioning command is running.
            return ApblController.ApblGetTargetPosition(Manager);
        }

        /// <summary> 
        /// Gets the maximum deviation of the target position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblMaxDeviation(IMicroscope Manager)
        {
            // Forwards to ApblController unchanged.
            return ApblController.ApblMaxDeviation(Manager);
        }

        /// <summary> 
        /// Gets the step size of the aperture. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblStepWidth(IMicroscope Manager)
        {
            // Forwards to ApblController unchanged.
            return ApblController.ApblStepWidth(Manager);
        }

        /// <summary> 
        /// Gets the typical deviation of the target position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public double ApblTypicalDeviation(IMicroscope Manager)
        {
            // Forwards to ApblController unchanged.
            return ApblController.ApblTypicalDeviation(Manager);
        }

        /// <summary> 
        /// Gets the unit of the move speed. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="index">Index of the speed unit. Must lie between 0 and the maximum speed unit count minus one (inclusive), which is retrieved by calling mic_ApblGetSpeedUnitCount.</param> 
        public string ApblGetSpeedUnit(IMicroscope Manager, int index)
        {
            // Index must be in [0, ApblGetSpeedUnitCount - 1].
            return ApblController.ApblGetSpeedUnit(Manager, index);
        }

        /// <summary> 
        /// Gets the units of the position. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param>  
        /// <param name="index">Index of the position unit. Must lie between 0 and the maximum 
        /// position unit count minus one (inclusive), which is retrieved by calling 
        /// mic_ApblGetPositionUnitCount.</param>
        public string ApblGetPositionUnit(IMicroscope Manager, int index)
        {
            // Index must be in [0, ApblGetPositionUnitCount - 1].
            return ApblController.ApblGetPositionUnit(Manager, index);
        }

        /// <summary> 
        /// Starts the movement with the given move speed. The call is non blocking. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="moveSpeed">Move speed. Must be between the minimum and maximum move speed (inclusive).</param> 

        public int ApblMove(IMicroscope Manager, double moveSpeed)
        {
            // Non-blocking. The speed must be within [ApblGetMinMoveSpeed, ApblGetMaxMoveSpeed].
            return ApblController.ApblMove(Manager, moveSpeed);
        }

        /// <summary> 
        /// Calculates a position for a given distance for the aperture. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="position">Position in the valid stage range which will be driven to.</param> 
        public double ApblAlignPosition(IMicroscope Manager, double position)
        {
            // Returns the position computed by ApblController for the given input.
            return ApblController.ApblAlignPosition(Manager, position);
        }

        /// <summary> 
        /// Sets the position of the aperture. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="position">Position in the valid stage range which will be driven to.</param> 
        /// <param name="mode">0 is absolute, 1 is relative.</param>
        /// <param name="timeout">Timeout until receive position.</param> 
        public int ApblSetPosition(IMicroscope Manager, double position, int mode, int timeout)
        {
            // Mode 0 is absolute and 1 is relative. The timeout bounds the wait.
            return ApblController.ApblSetPosition(Manager, position, mode, timeout);
        }

        /// <summary> 
        /// Sets the position of the aperture. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="position">Position in the valid stage range which will be driven to.</param> 
        /// <param name="mode">0 is absolute, 1 is relative.</param> 
        public int ApblSetPosition(IMicroscope Manager, double position, int mode)
        {
            // Same as the overload above, without a timeout.
            return ApblController.ApblSetPosition(Manager, position, mode);
        }

        /// <summary> 
        /// Checks if the aperture is monitoring. This will always return 0 (zero). 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblIsMonitoring(IMicroscope Manager)
        {
            // Per its summary this always reports 0.
            return ApblController.ApblIsMonitoring(Manager);
        }

        /// <summary> 
        /// Checks if the aperture is locked. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblIsLocked(IMicroscope Manager)
        {
            // This is the global lock state. ApblIsLockedForClient gives the state for this
            // client.
            return ApblController.ApblIsLocked(Manager);
        }

        /// <summary> 
        /// Checks if the aperture is ready. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblIsBusy(IMicroscope Manager)
        {
            // Despite the summary, this is the busy query.
            return ApblController.ApblIsBusy(Manager);
        }

        /// <summary> 
        /// Checks whether the aperture has monitoring capacities. This will always return 0 (zero). 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblHasMonitoring(IMicroscope Manager)
        {
            // Per its summary this always reports 0, so monitoring-based waits cannot be relied
            // on.
            return ApblController.ApblHasMonitoring(Manager);
        }

        /// <summary> 
        /// Checks if the aperture is locked for the requesting client (MTBClientAPI). This is the 
        /// MTB Client API specific counterpart of mic_ApblIsLocked, which returns the 
        /// lock state for a specific client. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblIsLockedForClient(IMicroscope Manager)
        {
            // This is the per-client counterpart of ApblIsLocked.
            return ApblController.ApblIsLockedForClient(Manager);
        }

        /// <summary> 
        /// Checks if the aperture is monitoring for the requesting client (MTBClientAPI). This is 
        /// the MTB Client API specific counterpart of mic_ApblIsMonitoring, which 
        /// returns the monitoring state for a specific client. This will always return 0 (zero). 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblIsMonitoringForClient(IMicroscope Manager)
        {
            // Per its summary this always reports 0.
            return ApblController.ApblIsMonitoringForClient(Manager);
        }

        /// <summary> 
        /// Locks the aperture, preventing access by others. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblLock(IMicroscope Manager)
        {
            // Pair this with ApblUnlock.
            return ApblController.ApblLock(Manager);
        }

        /// <summary> 
        /// Starts aperture monitoring. The function mic_ApblIsMonitoring will always 
        /// return NIL. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblStartMonitoring(IMicroscope Manager)
        {
            // ApblIsMonitoring keeps reporting no monitoring even after this call.
            return ApblController.ApblStartMonitoring(Manager);
        }

        /// <summary> 
        /// Stops aperture monitoring. The function mic_ApblIsMonitoring will always 
        /// return NIL. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblStopMonitoring(IMicroscope Manager)
        {
            // Forwards to ApblController unchanged.
            return ApblController.ApblStopMonitoring(Manager);
        }

        /// <summary> 
        /// Unlocks the aperture, allowing access by other applications. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        public int ApblUnlock(IMicroscope Manager)
        {
            // Releases the lock taken with ApblLock.
            return ApblController.ApblUnlock(Manager);
        }

        /// <summary> 
        /// Waits until the motorized aperture is ready, or until the specified timeout expires. To use this function you have to start monitoring with mic_LampStartMonitoring before. 
        /// </summary> 
        /// <param name="Manager">MTB microscope instance.</param> 
        /// <param name="timeout">The duration in milliseconds to wait.</param> 
        public int ApblWaitReady(IMicroscope Manager, int timeout)
        {
            // The timeout is in milliseconds.
            return ApblController.ApblWaitReady(Manager, timeout);
        }
    }
}
