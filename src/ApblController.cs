/*
 * Gives the servo behind Manager.ApblHandler a flat static API that returns plain numbers and
 * codes instead of throwing. Each method casts the handler to one MTB interface (IMTBMove for
 * speed-driven motion, IMTBContinual for positions and limits, IMTBBase for lock, monitoring and
 * busy state), makes one call, and maps a bool result to Settings.RECODE_SUCCEED (1) or
 * RECODE_FAILURE (0). The class keeps no state: units and the client ID are read from the
 * IMicroscope on every call, so they must be set on it before the first call, and changing them
 * changes what later calls mean. A failed cast, a null handler or a throwing call all end in the
 * catch, so a returned 0 or null can mean failure as well as a real reading.
 */
namespace SelnoLix
{
    using System;
    using ZEISS.MTB.Api;
    using PRISAVOUtils;

    /// <summary>
    /// The aperture / field stop servo (Manager.ApblHandler), wrapped in the same way as the focus
    /// drive in AxisController: speeds in Manager.MTBSpeedUnit, positions in Manager.MTBAxisUnit,
    /// Manager.MicroscopeID as the client, and every exception logged and turned into the default.
    /// </summary>
    public class ApblController
    {
        /// <summary>
        /// 获取最大移动速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblGetMaxMoveSpeed(IMicroscope Manager)
        {
            // Stays 0 if anything throws, so a logged failure and a drive reporting 0 look alike
            // to the caller.
            double speed = 0;
            try
            {
                // Asked in Manager.MTBSpeedUnit, the same unit ApblMove sends its speed in, so the
                // result can bound a later ApblMove call directly.
                speed = ((IMTBMove)Manager.ApblHandler).GetMaxMoveSpeed(Manager.MTBSpeedUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speed;
        }

        /// <summary>
        /// 获取最小移动速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblGetMinMoveSpeed(IMicroscope Manager)
        {
            double speed = 0;
            try
            {
                // Read in the same unit as the maximum; ApblMove checks neither bound itself and
                // leaves range checks to the handler.
                speed = ((IMTBMove)Manager.ApblHandler).GetMinMoveSpeed(Manager.MTBSpeedUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speed;
        }

        /// <summary>
        /// 获取速度单位名称
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static string ApblGetSpeedUnit(IMicroscope Manager, int index)
        {
            // null rather than an empty string marks a failed lookup.
            string speedUnit = null;
            try
            {
                // index is passed on unchecked; ApblGetSpeedUnitCount tells how many names the
                // handler holds.
                speedUnit = ((IMTBMove)Manager.ApblHandler).GetSpeedUnit(index);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speedUnit;
        }

        /// <summary>
        /// 获取速度单位数
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblGetSpeedUnitCount(IMicroscope Manager)
        {
            // RECODE_FAILURE is 0, so a failed call reads the same as a handler with no speed
            // units.
            int count = Settings.RECODE_FAILURE;
            try
            {
                count = ((IMTBMove)Manager.ApblHandler).GetSpeedUnitCount();
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return count;
        }

        /// <summary>
        /// 以指定速度开始移动
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblMove(IMicroscope Manager, double moveSpeed)
        {
            // Failure is the default, so only a Move call that returns true gives RECODE_SUCCEED.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // moveSpeed is in Manager.MTBSpeedUnit; Move's bool becomes RECODE_SUCCEED or
                // RECODE_FAILURE, and an exception from the handler also ends as RECODE_FAILURE
                // after logging.
                result = ((IMTBMove)Manager.ApblHandler).Move(Manager.MicroscopeID, moveSpeed, Manager.MTBSpeedUnit) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 停止移动
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblStop(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Sent under Manager.MicroscopeID, the client ID every command in this class uses.
                result = ((IMTBMove)Manager.ApblHandler).Stop(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 返回与给定位置最接近的已知位置
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="position">给定位置</param>
        public static double ApblAlignPosition(IMicroscope Manager, double position)
        {
            // Stays 0 on failure, the same value a request aligned to a position of 0 would give.
            double result = 0;
            try
            {
                // Takes and returns Manager.MTBAxisUnit, so the result can go straight into
                // ApblSetPosition in absolute mode (0).
                result = ((IMTBContinual)Manager.ApblHandler).AlignPosition(position, Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取指定的测量单位的最高位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblGetMaxPosition(IMicroscope Manager)
        {
            double maxPosition = 0;
            try
            {
                // Upper bound in Manager.MTBAxisUnit; together with ApblGetMinPosition it gives
                // the range to keep an absolute ApblSetPosition target in.
                maxPosition = ((IMTBContinual)Manager.ApblHandler).GetMaxPosition(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return maxPosition;
        }

        /// <summary>
        /// 获取当前的指定测量单位的最低位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblGetMinPosition(IMicroscope Manager)
        {
            double minPosition = 0;
            try
            {
                // A failure also returns 0 here, which cannot be told apart from a lower bound of
                // 0.
                minPosition = ((IMTBContinual)Manager.ApblHandler).GetMinPosition(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return minPosition;
        }

        /// <summary>
        /// 以索引指定返回的单位获取当前位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblGetPosition(IMicroscope Manager)
        {
            double position = 0;
            try
            {
                // Read in Manager.MTBAxisUnit, the unit ApblSetPosition takes, so a set value and
                // its read-back compare directly.
                position = ((IMTBContinual)Manager.ApblHandler).GetPosition(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return position;
        }

        /// <summary>
        /// 通过索引指定返回的测量单位的名称。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static string ApblGetPositionUnit(IMicroscope Manager, int index)
        {
            string unit = null;
            try
            {
                // Same unchecked index as ApblGetSpeedUnit, with ApblGetPositionUnitCount as the
                // count; null marks failure.
                unit = ((IMTBContinual)Manager.ApblHandler).GetPositionUnit(index);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return unit;
        }

        /// <summary>
        /// 获取测量单位的编号
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblGetPositionUnitCount(IMicroscope Manager)
        {
            // Starts at RECODE_FAILURE (0), so a failed call looks like a handler with no position
            // units.
            int count = Settings.RECODE_FAILURE;
            try
            {
                count = ((IMTBContinual)Manager.ApblHandler).GetPositionUnitCount();
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return count;
        }

        /// <summary>
        /// 获取目标位置
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblGetTargetPosition(IMicroscope Manager)
        {
            double position = 0;
            try
            {
                // In Manager.MTBAxisUnit, so it compares directly with ApblGetPosition.
                position = ((IMTBContinual)Manager.ApblHandler).GetTargetPosition(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return position;
        }

        /// <summary>
        /// 获取最大偏差的指定单位。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblMaxDeviation(IMicroscope Manager)
        {
            double deviation = 0;
            try
            {
                // Converted to Manager.MTBAxisUnit by the handler, like every length in this
                // class.
                deviation = ((IMTBContinual)Manager.ApblHandler).MaxDeviation(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return deviation;
        }

        /// <summary>
        /// 移动到指定位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="position">新位置的位置值</param>
        /// <param name="mode">0 绝对, 1 相对</param>
        /// <param name="timeout">超时（毫秒）</param>
        public static int ApblSetPosition(IMicroscope Manager, double position, int mode, int timeout)
        {
            // Failure is the default; mode is cast to MTBCmdSetModes without a range check, and by
            // the parameter doc 0 moves to position while 1 moves by position, so 1200 with mode 1
            // means 1200 axis units past the current place.
            int result = Settings.RECODE_FAILURE;
            try
            {
                ((IMTBContinual)Manager.ApblHandler).SetPosition(Manager.MicroscopeID, position, Manager.MTBAxisUnit, (MTBCmdSetModes)mode, timeout);
                // SetPosition returns no value, so reaching this line, that is no exception, is
                // the only success signal.
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 移动到指定位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="position">新位置的位置值</param>
        /// <param name="mode">0 绝对, 1 相对</param>
        public static int ApblSetPosition(IMicroscope Manager, double position, int mode)
        {
            // Same as the overload above, except that no timeout is passed to the handler.
            int result = Settings.RECODE_FAILURE;
            try
            {
                ((IMTBContinual)Manager.ApblHandler).SetPosition(Manager.MicroscopeID, position, Manager.MTBAxisUnit, (MTBCmdSetModes)mode);
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取最小运动步骤
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblStepWidth(IMicroscope Manager)
        {
            double result = 0;
            try
            {
                // Asked in the current axis unit, so changing Manager.MTBAxisUnit between calls
                // changes the number returned for the same step.
                result = ((IMTBContinual)Manager.ApblHandler).StepWidth(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 返回典型运动精度。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double ApblTypicalDeviation(IMicroscope Manager)
        {
            double deviation = 0;
            try
            {
                // Also in Manager.MTBAxisUnit; 0 can mean a failed call, as in every double getter
                // here.
                deviation = ((IMTBContinual)Manager.ApblHandler).TypicalDeviation(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return deviation;
        }

        /// <summary>
        /// 获得硬件限位开关
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblIsOnHWLimit(IMicroscope Manager)
        {
            // The three codes are reused as a tri-state here rather than as success and failure: 0
            // means no limit, 1 the lower limit and 2 the upper one.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The property is read once and switched on, so the code reflects a single reading
                // even if the servo keeps moving.
                switch (((IMTBContinual)Manager.ApblHandler).IsOnHWLimit)
                {
                    case MTBLimits.MTBLimits_none: result = Settings.RECODE_FAILURE; break;
                    case MTBLimits.MTBLimits_lower: result = Settings.RECODE_SUCCEED; break;
                    case MTBLimits.MTBLimits_upper: result = Settings.RECODE_WARNING; break;
                    // Any value not listed above, and any caught exception, give 0 just like
                    // MTBLimits_none.
                    default: result = Settings.RECODE_FAILURE; break;
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 是否处于监视状态
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblIsMonitoring(IMicroscope Manager)
        {
            // 1 if monitoring is on, 0 if it is off or the call threw; the same mapping holds for
            // every bool query and command below.
            int result = Settings.RECODE_FAILURE;
            try
            {
                result = ((IMTBBase)Manager.ApblHandler).IsMonitoring ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 是否已锁定
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblIsLocked(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // IsLocked concerns any client; ApblIsLockedForClient asks about
                // Manager.MicroscopeID only.
                result = ((IMTBBase)Manager.ApblHandler).IsLocked ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 是否忙
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblIsBusy(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // A caught exception gives 0, the same code as not busy.
                result = ((IMTBBase)Manager.ApblHandler).IsBusy ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 是否具有监测功能
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblHasMonitoring(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Capability, not state: ApblIsMonitoring tells whether monitoring is on.
                result = ((IMTBBase)Manager.ApblHandler).HasMonitoring ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 检查访客是否已锁
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblIsLockedForClient(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Asks for Manager.MicroscopeID only, the same ID ApblLock and ApblUnlock send.
                result = ((IMTBBase)Manager.ApblHandler).IsLockedForClient(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 检查访客是否正在监视
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblIsMonitoringForClient(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Per-client counterpart of ApblIsMonitoring, for Manager.MicroscopeID.
                result = ((IMTBBase)Manager.ApblHandler).IsMonitoringForClient(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 锁定以进行排他性访问
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblLock(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Locks under Manager.MicroscopeID; changing that ID before ApblUnlock sends the
                // unlock under another client.
                result = ((IMTBBase)Manager.ApblHandler).Lock(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 启动监视器
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblStartMonitoring(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Started under Manager.MicroscopeID; ApblStopMonitoring sends the same ID.
                result = ((IMTBBase)Manager.ApblHandler).StartMonitoring(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 停止监视器
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblStopMonitoring(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                result = ((IMTBBase)Manager.ApblHandler).StopMonitoring(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ApblUnlock(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // 0 covers both a refused unlock and a thrown exception.
                result = ((IMTBBase)Manager.ApblHandler).Unlock(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 等待运行到最后一个命令的准备就绪状态
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="timeout">超时 (毫秒)</param>
        public static int ApblWaitReady(IMicroscope Manager, int timeout)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // timeout is in milliseconds and passed on as is; 0 comes from a false result as
                // well as from a throw, so it does not by itself say the servo timed out.
                result = ((IMTBBase)Manager.ApblHandler).WaitReady(timeout) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }
    }
}
