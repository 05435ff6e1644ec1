/*
 * Turns the ZEISS MTB axis and move interfaces into flat static calls that take the IMicroscope
 * manager and return plain numbers, strings or integer status codes. Speed calls go through
 * Manager.MoveHandler, or through Manager.AxisHandler cast to IMTBContinualSpeed. Position, limit
 * and driver calls go through Manager.AxisHandler, either directly or cast to IMTBContinual or
 * IMTBBase. The measurement unit is read from the manager's MTBSpeedUnit, MTBAxisUnit or MTBUnit
 * property at call time, so a returned number's scale follows that shared manager state. Yes/no
 * and enum answers are folded into Settings.RECODE_SUCCEED, RECODE_FAILURE or RECODE_WARNING.
 * Nothing is kept between calls and no call order is enforced, so sequencing such as locking,
 * moving and waiting is up to the caller.
 */
namespace SelnoLix
{
    using System;
    using ZEISS.MTB.Api;
    using PRISAVOUtils;

    /// <summary>
    /// Every method here is a static wrapper around one call on the manager's handlers. No
    /// exception leaves a wrapper: each is passed to PRISAVOUtil.Print_Exception, and the method
    /// then returns the default it started with. A null manager or a missing handler therefore also
    /// ends in the default, not a throw.
    /// </summary>
    public class AxisController
    {
        #region IMTBContinualMove 接口
        #region 属性

        /// <summary>
        /// 获取最大移动速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static double GetMaxMoveSpeed(IMicroscope Manager)
        {
            // Starts at 0, so a failed lookup returns 0. A real maximum cannot be told from a
            // failure by the value alone; only the printed exception shows it.
            double speed = 0;
            try
            {
                // The unit comes from the manager's current MTBSpeedUnit. If that property changes
                // between this call and a later Move, the limit and the requested speed are in
                // different units.
                speed = Manager.MoveHandler.GetMaxMoveSpeed(Manager.MTBSpeedUnit);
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
        public static double GetMinMoveSpeed(IMicroscope Manager)
        {
            double speed = 0;
            try
            {
                // Uses the same MTBSpeedUnit as GetMaxMoveSpeed, so the two bounds form a usable
                // range only while that property stays unchanged.
                speed = Manager.MoveHandler.GetMinMoveSpeed(Manager.MTBSpeedUnit);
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
        public static string GetSpeedUnit(IMicroscope Manager, int index)
        {
            // Null is the failure result for unit names, so callers must null-check before
            // displaying or comparing the string.
            string speedUnit = null;
            try
            {
                // The index is forwarded without a range check. If the handler throws for it, the
                // caught exception leaves the null default in place.
                speedUnit = Manager.MoveHandler.GetSpeedUnit(index);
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
        public static int GetSpeedUnitCount(IMicroscope Manager)
        {
            // A failed count lookup returns Settings.RECODE_FAILURE rather than 0, so callers
            // should compare against that constant before using the number as a loop bound.
            int count = Settings.RECODE_FAILURE;
            try
            {
                count = Manager.MoveHandler.GetSpeedUnitCount();
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return count;
        }
        #endregion

        /// <summary>
        /// 以指定速度开始移动
        /// </summary>
        /// <param name="Manager"> Manager实例</param>
        public static int Move(IMicroscope Manager, double moveSpeed)
        {
            // The failure code is the starting value, so both a thrown exception and a refused
            // move end in RECODE_FAILURE.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The handler's bool reply is mapped to a status code: true gives RECODE_SUCCEED
                // and false gives RECODE_FAILURE. The speed is read in MTBSpeedUnit, and the first
                // argument is the same MicroscopeID the lock and monitoring wrappers pass.
                result = Manager.MoveHandler.Move(Manager.MicroscopeID, moveSpeed, Manager.MTBSpeedUnit) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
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
        public static int Stop(IMicroscope Manager)
        {
            // As with Move, every path other than a true reply from the handler leaves
            // RECODE_FAILURE.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Stop takes no speed or unit, only the MicroscopeID. It uses the same
                // true-to-success mapping as Move.
                result = Manager.MoveHandler.Stop(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        #endregion

        //------------------------------------------------------------------

        #region IMTBContinual接口
        #region 方法

        /// <summary>
        /// 返回与给定位置最接近的已知位置
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="position">给定位置</param>
        public static double AlignPosition(IMicroscope Manager, double position)
        {
            // 0 doubles as the failure value, and it may also be a valid aligned position.
            double result = 0;
            try
            {
                // Casting AxisHandler to IMTBContinual throws InvalidCastException when the
                // handler lacks that interface; the catch then leaves 0. Both the given position
                // and the aligned result are in MTBAxisUnit.
                result = ((IMTBContinual)Manager.AxisHandler).AlignPosition(position, Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取指定的测量单位的轴的最高位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMaxPosition(IMicroscope Manager)
        {
            // A failed lookup returns 0, which can also be a real upper bound. Check the printed
            // exception rather than the value.
            double maxPosition = 0;
            try
            {
                // Returned in MTBAxisUnit, the same unit that GetPosition and SetPosition use, so
                // the bound can be compared to those values directly.
                maxPosition = ((IMTBContinual)Manager.AxisHandler).GetMaxPosition(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return maxPosition;
        }

        /// <summary>
        /// 获取当前的指定测量单位的轴的最低位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMinPosition(IMicroscope Manager)
        {
            double minPostion = 0;
            try
            {
                // Pairs with GetMaxPosition under the same MTBAxisUnit. Together they give the
                // travel range, for example min 0 and max 25 in whatever unit the manager holds.
                minPostion = ((IMTBContinual)Manager.AxisHandler).GetMinPosition(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return minPostion;
        }

        /// <summary>
        /// 以索引指定返回的单位获取当前轴的位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static double GetPosition(IMicroscope Manager)
        {
            // The default of 0 is indistinguishable from an axis that really sits at position 0.
            double position = 0;
            try
            {
                // The reading follows the manager's MTBAxisUnit at the moment of the call.
                // Changing that property between two reads changes the scale of the numbers.
                position = ((IMTBContinual)Manager.AxisHandler).GetPosition(Manager.MTBAxisUnit);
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
        public static string GetPositionUnit(IMicroscope Manager, int index)
        {
            // Null marks failure, including an out-of-range index that makes the handler throw.
            string unit = null;
            try
            {
                // Unit names are looked up by index on the IMTBContinual view of AxisHandler, not
                // on MoveHandler as the speed units are.
                unit = ((IMTBContinual)Manager.AxisHandler).GetPositionUnit(index);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return unit;
        }

        /// <summary>
        /// 获取轴的测量单位的编号
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int GetPositionUnitCount(IMicroscope Manager)
        {
            // Failure yields Settings.RECODE_FAILURE instead of a count, so check for that
            // constant before iterating unit indexes.
            int count = Settings.RECODE_FAILURE;
            try
            {
                // The count does not depend on the unit property, so this is the one position
                // query here that ignores MTBAxisUnit.
                count = ((IMTBContinual)Manager.AxisHandler).GetPositionUnitCount();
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
        public static double GetTargetPosition(IMicroscope Manager)
        {
            double position = 0;
            try
            {
                // Read in MTBAxisUnit like GetPosition, so the two values can be compared directly
                // while the unit property is unchanged.
                position = ((IMTBContinual)Manager.AxisHandler).GetTargetPosition(Manager.MTBAxisUnit);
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
        public static double MaxDeviation(IMicroscope Manager)
        {
            // 0 is both the failure value and a possible real deviation.
            double deviation = 0;
            try
            {
                // The deviation is expressed in MTBAxisUnit, the same scale as the position values
                // it describes.
                deviation = ((IMTBContinual)Manager.AxisHandler).MaxDeviation(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return deviation;
        }

        /// <summary>
        /// 将轴移动到指定位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="position">新位置的位置值</param>
        /// <param name="mode">控制流同步和轴编号选项的选项</param>
        /// <param name="timeout">超时（毫秒）</param>
        public static int SetPosition(IMicroscope Manager, double position, int mode, int timeout)
        {
            // The mode int is cast straight to MTBCmdSetModes. C# enum casts do not check the
            // value, so any int is passed on as given.
            int result = Settings.RECODE_FAILURE;
            try
            {
                ((IMTBContinual)Manager.MoveHandler).SetPosition(Manager.MicroscopeID, position, Manager.MTBAxisUnit, (MTBCmdSetModes)mode, timeout);
                // Success is set only once SetPosition returns without throwing. No reply value is
                // read, so any outcome the library signals without an exception counts as success.
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }
        /// <summary>
        /// 将轴移动到指定位置。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="position">新位置的位置值</param>
        /// <param name="mode">控制流同步和轴编号选项的选项</param>

        public static int SetPosition(IMicroscope Manager, double position, int mode)
        {
            // Same flow as the timeout overload, but no timeout argument is forwarded, so the
            // library's own default applies.
            int result = Settings.RECODE_FAILURE;
            try
            {
                ((IMTBContinual)Manager.MoveHandler).SetPosition(Manager.MicroscopeID, position, Manager.MTBAxisUnit, (MTBCmdSetModes)mode);
                // As in the other overload, reaching this line only means no exception was raised
                // by the call above.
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
        public static double StepWidth(IMicroscope Manager)
        {
            // 0 is the failure default, which callers must not use as a divisor when computing
            // step counts.
            double result = 0;
            try
            {
                // The step width is in MTBAxisUnit. Dividing a distance in that unit by it gives a
                // step count, for example 10 / 0.5 = 20 steps.
                result = ((IMTBContinual)Manager.AxisHandler).StepWidth(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 返回指定驱动器的典型运动精度。
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static double TypicalDeviation(IMicroscope Manager)
        {
            // 0 is returned on failure, which would look like a perfectly precise drive.
            double deviation = 0;
            try
            {
                // Read through the IMTBContinual view of AxisHandler in MTBAxisUnit, alongside
                // MaxDeviation.
                deviation = ((IMTBContinual)Manager.AxisHandler).TypicalDeviation(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return deviation;
        }

        #endregion
        #endregion

        //-------------------------------------------------------------------------

        #region IMTBContinualSpeed接口

        #region 属性

        /// <summary>
        /// 是否支持持续加速
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int HasContinualAcceleration(IMicroscope Manager)
        {
            // Starts at failure, so a handler without IMTBContinualSpeed reports the same as an
            // axis without the feature.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The bool property becomes a status code: true gives RECODE_SUCCEED and false
                // gives RECODE_FAILURE. An InvalidCastException from a handler lacking
                // IMTBContinualSpeed also ends in RECODE_FAILURE.
                result = ((IMTBContinualSpeed)Manager.AxisHandler).HasContinualAcceleration ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }


        /// <summary>
        /// 是否支持不连续的开始速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int HasContinualStartSpeed(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Uses the same bool-to-code mapping and cast to IMTBContinualSpeed as
                // HasContinualAcceleration.
                result = ((IMTBContinualSpeed)Manager.AxisHandler).HasContinualStartSpeed ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }





        /// <summary>
        /// 获取连续加速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static double GetContinualAcceleration(IMicroscope Manager)
        {
            // 0 is returned on failure, and it can also be a real acceleration setting.
            double accleration = 0;
            try
            {
                // Passes the manager's MTBSpeedUnit as the unit argument.
                accleration = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualAcceleration(Manager.MTBSpeedUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return accleration;
        }

         
        /// <summary>
        /// 获取加速度单位名称
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static string GetContinualAccelerationUnit(IMicroscope Manager, int index)
        {
            // Null is the failure result and must be checked before use.
            string accelerationUnit = null;
            try
            {
                // The index is forwarded unchecked. A throw from the handler for a bad index
                // leaves null.
                accelerationUnit = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualAccelerationUnit(index);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return accelerationUnit;
        }

        /// <summary>
        /// 指定加速单位数
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int GetContinualAccelerationUnitCount(IMicroscope Manager)
        {
            // Failure yields Settings.RECODE_FAILURE rather than a count.
            int count = Settings.RECODE_FAILURE;
            try
            {
                count = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualStartSpeedUnitCount();
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return count;
        }
        /// <summary>
        /// 指定轴固定速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetContinualSpeed(IMicroscope Manager)
        {
            // 0 is the failure default, which is also a plausible speed value.
            double speed = 0;
            try
            {
                // Read in MTBSpeedUnit, so it is comparable with GetMinContinualSpeed, which uses
                // the same property.
                speed = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualSpeed(Manager.MTBSpeedUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speed;
        }

        /// <summary>
        /// 指定轴的速度单位
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static string GetContinualSpeedUnit(IMicroscope Manager, int index)
        {
            // Null marks failure; callers must null-check.
            string speedUnit = null;
            try
            {
                speedUnit = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualAccelerationUnit(index);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speedUnit;
        }

        /// <summary>
        /// 指定驱动器的速度单位
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int GetContinualSpeedUnitCount(IMicroscope Manager)
        {
            // Failure yields Settings.RECODE_FAILURE in place of a count.
            int count = Settings.RECODE_FAILURE;
            try
            {
                count = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualStartSpeedUnitCount();
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return count;
        }

        /// <summary>
        /// 获取当前的指定的速度单位的连续的开始速度。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetContinualStartSpeed(IMicroscope Manager)
        {
            // 0 on failure; a real start speed of 0 looks the same.
            double speed = 0;
            try
            {
                // Read in MTBSpeedUnit, so it can be checked against GetMinContinualStartSpeed and
                // GetMaxContinualStartSpeed, which pass the same property.
                speed = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualStartSpeed(Manager.MTBSpeedUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speed;
        }

        /// <summary>
        /// 指定驱动器的连续起始速度单元
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static string GetContinualStartSpeedUnit(IMicroscope Manager, int index)
        {
            // Null is the failure result.
            string speedUnit = null;
            try
            {
                speedUnit = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualAccelerationUnit(index);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speedUnit;
        }

        /// <summary>
        /// 指定速度单位数
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int GetContinualStartSpeedUnitCount(IMicroscope Manager)
        {
            // Failure yields Settings.RECODE_FAILURE rather than a count.
            int count = Settings.RECODE_FAILURE;
            try
            {
                count = ((IMTBContinualSpeed)Manager.AxisHandler).GetContinualStartSpeedUnitCount();
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return count;
        }

        /// <summary>
        /// 获取最大的连续加速度。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMaxContinualAcceleration(IMicroscope Manager)
        {
            // 0 is the failure default.
            double acceleration = 0;
            try
            {
                // This call passes the manager's MTBUnit property as its unit.
                acceleration = ((IMTBContinualSpeed)Manager.AxisHandler).GetMaxContinualAcceleration(Manager.MTBUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return acceleration;
        }

        /// <summary>
        /// 获取指定速度单位最大速度
        /// </summary>

        public static double GetMaxContinualSpeed(IMicroscope Manager)
        {
            // 0 is the failure default and can also be a genuine bound.
            double speed= 0;
            try
            {
                // Passes the manager's MTBUnit property as the unit.
                speed = ((IMTBContinualSpeed)Manager.AxisHandler).GetMaxContinualSpeed(Manager.MTBUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speed;
        }
        /// <summary>
        /// 返回指定速度单位中的最大起始速度。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMaxContinualStartSpeed(IMicroscope Manager)
        {
            // 0 on failure.
            double speed = 0;
            try
            {
                // Passes MTBSpeedUnit, the same property as GetContinualStartSpeed and
                // GetMinContinualStartSpeed.
                speed = ((IMTBContinualSpeed)Manager.AxisHandler).GetMaxContinualStartSpeed(Manager.MTBSpeedUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speed;
        }

        /// <summary>
        /// 获取最小连续加速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMinContinualAcceleration(IMicroscope Manager)
        {
            // 0 on failure, which can also be a real lower bound.
            double acceleration = 0;
            try
            {
                // Passes the manager's MTBUnit property, as GetMaxContinualAcceleration does, so
                // the two acceleration bounds share a scale.
                acceleration = ((IMTBContinualSpeed)Manager.AxisHandler).GetMinContinualAcceleration(Manager.MTBUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return acceleration;
        }

        /// <summary>
        /// 获取指定速度单位最小速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMinContinualSpeed(IMicroscope Manager)
        {
            // 0 on failure.
            double speed = 0;
            try
            {
                // Passes MTBSpeedUnit, matching GetContinualSpeed.
                speed = ((IMTBContinualSpeed)Manager.AxisHandler).GetMinContinualSpeed(Manager.MTBSpeedUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speed;
        }

        /// <summary>
        /// 返回指定速度单位中的最小起始速度。
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMinContinualStartSpeed(IMicroscope Manager)
        {
            // 0 on failure.
            double speed = 0;
            try
            {
                // Passes MTBSpeedUnit, matching the other start-speed calls.
                speed = ((IMTBContinualSpeed)Manager.AxisHandler).GetMinContinualStartSpeed(Manager.MTBSpeedUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return speed;
        }

        /// <summary>
        /// 改变连续加速度的值
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="continualAcceleration">参考参数</param>
        public static int SetContinualAcceleration(IMicroscope Manager, double continualAcceleration)
        {
            // The value is forwarded without a range check against the min and max acceleration
            // queries; callers who need bounds must check them first.
            int result = Settings.RECODE_FAILURE;
            try
            {
                ((IMTBContinualSpeed)Manager.AxisHandler).SetContinualAcceleration(continualAcceleration, Manager.MTBUnit);
                // Success only means the setter returned without throwing. No value is read back
                // to confirm what was stored.
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 改变连续速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="continualSpeed">参考参数</param>

        public static int SetContinualSpeed(IMicroscope Manager, double continualSpeed)
        {
            // The speed is forwarded unchecked. Comparing it first with GetMinContinualSpeed and
            // GetMaxContinualSpeed, which use the same MTBSpeedUnit, keeps it in range.
            int result = Settings.RECODE_FAILURE;
            try
            {
                ((IMTBContinualSpeed)Manager.AxisHandler).SetContinualSpeed(continualSpeed, Manager.MTBSpeedUnit);
                // Success is set once the setter returns without an exception; the stored value is
                // not read back.
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 改变连续起始速度
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="continualSpeed">参考参数</param>
        public static int SetContinualStartSpeed(IMicroscope Manager, double continualSpeed)
        {
            // The value is interpreted in MTBSpeedUnit, like the start-speed getters.
            int result = Settings.RECODE_FAILURE;
            try
            {
                ((IMTBContinualSpeed)Manager.AxisHandler).SetContinualStartSpeed(continualSpeed, Manager.MTBSpeedUnit);
                // Success is reported whenever no exception is raised; the new start speed is not
                // verified.
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        #endregion
        #endregion

        //---------------------------------------------------------------------------

        #region IMTBContinualBase接口
        #region 属性

        /// <summary>
        /// 获得硬件限位开关
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int IsOnHWLimit(IMicroscope Manager)
        {
            // Note that RECODE_SUCCEED here does not mean "fine". It is one of three codes that
            // name which limit the axis sits on.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Reads the limit through the IMTBContinual view of AxisHandler, while the
                // software-limit queries below use AxisHandler directly.
                switch (((IMTBContinual)Manager.AxisHandler).IsOnHWLimit)
                {
                    // Not on any hardware limit maps to RECODE_FAILURE, the same code an exception
                    // produces.
                    case MTBLimits.MTBLimits_none: result = Settings.RECODE_FAILURE; break;
                    // Lower limit maps to RECODE_SUCCEED. For example, an axis driven down onto
                    // its end switch returns RECODE_SUCCEED.
                    case MTBLimits.MTBLimits_lower: result = Settings.RECODE_SUCCEED; break;
                    // Upper limit maps to RECODE_WARNING, the only place besides the other two
                    // limit queries where that code is produced.
                    case MTBLimits.MTBLimits_upper: result = Settings.RECODE_WARNING; break;
                    // Any other enum value falls back to RECODE_FAILURE, so it cannot be told
                    // apart from "no limit".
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
        /// 驱动是否支持开关电源
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int HasOnOff(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Read straight from AxisHandler without a cast; true gives RECODE_SUCCEED and
                // false gives RECODE_FAILURE.
                result = Manager.AxisHandler.HasOnOff ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }


        /// <summary>
        /// 指定驱动器需要重新加载的轴
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static int HasLoadWork(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Same bool-to-code mapping; a missing handler ends in RECODE_FAILURE through the
                // catch.
                result = Manager.AxisHandler.HasLoadWork ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 轴具有软件限制
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int HasSWLimit(IMicroscope Manager)
        {
            // The result encodes which software limit exists, not whether the call worked.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Uses the same three-way mapping as IsOnHWLimit: none gives failure, lower gives
                // success, upper gives warning, and anything else gives failure.
                switch (Manager.AxisHandler.HasSWLimit)
                {
                    case MTBLimits.MTBLimits_none: result = Settings.RECODE_FAILURE; break;
                    case MTBLimits.MTBLimits_lower: result = Settings.RECODE_SUCCEED; break;
                    case MTBLimits.MTBLimits_upper: result = Settings.RECODE_WARNING; break;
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
        /// 指定轴上的限制
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int IsOnSWLimit(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Same mapping as HasSWLimit. An axis at its upper software limit returns
                // RECODE_WARNING and one at its lower limit returns RECODE_SUCCEED.
                switch (Manager.AxisHandler.IsOnSWLimit)
                {
                    case MTBLimits.MTBLimits_none: result = Settings.RECODE_FAILURE; break;
                    case MTBLimits.MTBLimits_lower: result = Settings.RECODE_SUCCEED; break;
                    case MTBLimits.MTBLimits_upper: result = Settings.RECODE_WARNING; break;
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
        /// 返回指定驱动器的坐标系统的方向。可能是指目录方向或反方向
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static int CoordinateDirection(IMicroscope Manager)
        {
            // Only two outcomes are possible here, because no case maps to RECODE_WARNING.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Normal direction gives RECODE_SUCCEED. Invert, any other value and an exception
                // all give RECODE_FAILURE, so an inverted axis and a failed read look alike.
                switch (Manager.AxisHandler.CoordinateDirection)
                {
                    case MTBDirection.MTBDirection_invert: result = Settings.RECODE_FAILURE; break;
                    case MTBDirection.MTBDirection_normal: result = Settings.RECODE_SUCCEED; break;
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
        /// 指定轴的闭环控制已激活或未激活
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static int ClosedLoop(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // On gives RECODE_SUCCEED; Off, any other value and an exception give
                // RECODE_FAILURE.
                switch (Manager.AxisHandler.ClosedLoop)
                {
                    case MTBOnOff.MTBOnOff_Off: result = Settings.RECODE_FAILURE; break;
                    case MTBOnOff.MTBOnOff_On: result = Settings.RECODE_SUCCEED; break;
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
        /// 手轮轴的支持开关
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int HasHandwheelOnOff(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Reports only whether the handwheel can be switched; GetHandwheelOnOff reads its
                // actual state.
                result = Manager.AxisHandler.HasHandwheelOnOff ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

       
        #endregion

        //-----------------------------------------------------------------


        #region  方法
        /// <summary>
        /// 轴校准(自动清除名称栏校准flag)
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static int Calibrate(IMicroscope Manager, int calMode, int cmdMode)
        {
            // Both mode ints are cast to their enums without validation, so any int reaches the
            // driver.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The driver's bool reply is mapped so that true gives RECODE_SUCCEED and false
                // gives RECODE_FAILURE. No timeout is forwarded in this overload.
                result = Manager.AxisHandler.Calibrate((MTBCalibrationModes)calMode, (MTBCmdSetModes)cmdMode) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 轴校准(自动清除名称栏校准flag)
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static int Calibrate(IMicroscope Manager, int calMode, int cmdMode, int timeout)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Same as the other Calibrate overload, but the timeout is forwarded too.
                result = Manager.AxisHandler.Calibrate((MTBCalibrationModes)calMode, (MTBCmdSetModes)cmdMode, timeout) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 启用/禁用软件限制
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int EnableSWLimit(IMicroscope Manager, bool upper, bool enable)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The upper flag selects the upper limit when true and the lower limit when false,
                // and enable switches it on or off. The driver's bool reply becomes the status
                // code.
                result = Manager.AxisHandler.EnableSWLimit(upper, enable) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取手轮的开闭状态
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int GetHandwheelOnOff(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Only MTBOnOff_On maps to success. Off, any other value and an exception all give
                // RECODE_FAILURE.
                result = Manager.AxisHandler.GetHandwheelOnOff() == MTBOnOff.MTBOnOff_On ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取轴偏移
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMeasurementOrigin(IMicroscope Manager)
        {
            // 0 is both the failure result and a common real origin.
            double origin = 0;
            try
            {
                // The offset is read in MTBAxisUnit, the same unit SetMeasurementOrigin writes
                // with.
                origin = Manager.AxisHandler.GetMeasurementOrigin(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return origin;
        }

        /// <summary>
        /// 参考点距离测量点的距离
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetMeasurementPosition(IMicroscope Manager)
        {
            double position = 0;
            try
            {
                // Read in MTBAxisUnit; 0 is returned if the call throws.
                position = Manager.AxisHandler.GetMeasurementPosition(Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return position;
        }

        /// <summary>
        /// 获取轴的开关状态
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static int GetOnOff(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Only MTBOnOff_On counts as success, so "off" and a failed read both return
                // RECODE_FAILURE.
                result = Manager.AxisHandler.GetOnOff() == MTBOnOff.MTBOnOff_On ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取软限制
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static double GetSWLimit(IMicroscope Manager, bool upper)
        {
            // 0 on failure, which can also be a real limit position.
            double limit = 0;
            try
            {
                // The upper flag selects the upper limit when true and the lower limit when false.
                // The value is in MTBAxisUnit.
                limit = Manager.AxisHandler.GetSWLimit(upper, Manager.MTBAxisUnit);
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return limit;
        }

        /// <summary>
        ///  启用/禁用软限制情况
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int IsSWLimitEnabled(IMicroscope Manager, bool upper)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Reports per side: upper=true asks about the upper limit and upper=false about
                // the lower one.
                result = Manager.AxisHandler.IsSWLimitEnabled(upper) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 设置手轮开关量
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int SetHandwheelOnOff(IMicroscope Manager, bool onOff)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The bool is turned into MTBOnOff_On or MTBOnOff_Off. Success follows whenever no
                // exception is thrown.
                Manager.AxisHandler.SetHandwheelOnOff(onOff ? MTBOnOff.MTBOnOff_On : MTBOnOff.MTBOnOff_Off);
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 改变轴偏移
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static int SetMeasurementOrigin(IMicroscope Manager, double origin)
        {
            // Success only means no exception occurred; GetMeasurementOrigin can be used to read
            // the value back.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The origin is given in MTBAxisUnit.
                Manager.AxisHandler.SetMeasurementOrigin(origin, Manager.MTBAxisUnit);
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 改变测量起点
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int SetMeasurementPosition(IMicroscope Manager, double position)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The position is passed in MTBAxisUnit, and success follows from the absence of
                // an exception.
                Manager.AxisHandler.SetMeasurementOrigin(position, Manager.MTBAxisUnit);
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 轴打开/关闭
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int SetOnOff(IMicroscope Manager, bool onOff)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The bool is turned into MTBOnOff_On or MTBOnOff_Off. The new state is not read
                // back, so GetOnOff is the way to confirm it.
                Manager.AxisHandler.SetOnOff(onOff ? MTBOnOff.MTBOnOff_On : MTBOnOff.MTBOnOff_Off);
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 设置软限制
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int SetSWLimit(IMicroscope Manager, bool upper, double limit)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The upper flag selects which limit is written, and the limit is in MTBAxisUnit.
                // Whether the limit is active is set separately through EnableSWLimit.
                Manager.AxisHandler.SetSWLimit(upper, limit, Manager.MTBAxisUnit);
                result = Settings.RECODE_SUCCEED;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }
        #endregion
        #endregion

        //---------------------------------------------------------------------

        #region IMTBBase接口

        #region 属性

        /// <summary>
        /// 驱动程序是否处于监视状态
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverIsMonitoring(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Goes through the IMTBBase view of AxisHandler. The IsMonitoring flag becomes
                // RECODE_SUCCEED or RECODE_FAILURE.
                result = ((IMTBBase)Manager.AxisHandler).IsMonitoring ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 驱动程序是否已锁定
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverIsLocked(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // A true IsLocked flag gives RECODE_SUCCEED. ZDriverIsLockedForClient asks the
                // same for this manager's MicroscopeID.
                result = ((IMTBBase)Manager.AxisHandler).IsLocked ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }
        /// <summary>
        /// 驱动程序是否忙
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverIsBusy(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // A busy driver returns RECODE_SUCCEED, so here success means "busy", not "ready".
                result = ((IMTBBase)Manager.AxisHandler).IsBusy ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 驱动程序是否具有监测功能
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverHasMonitoring(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Reports whether monitoring is available at all, while ZDriverIsMonitoring
                // reports whether it is running.
                result = ((IMTBBase)Manager.AxisHandler).HasMonitoring ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        #endregion

        //---------------------------------------------------

        #region 方法

        /// <summary>
        /// 检查访客是否已锁驱动程序
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverIsLockedForClient(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Passes the manager's MicroscopeID, the same value ZDriverLock and ZDriverUnlock
                // use, so it checks the lock those calls manage.
                result = ((IMTBBase)Manager.AxisHandler).IsLockedForClient(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }
        /// <summary>
        /// 检查访客是否正在监视驱动程序
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverIsMonitoringForClient(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Uses the same MicroscopeID as ZDriverStartMonitoring and ZDriverStopMonitoring.
                result = ((IMTBBase)Manager.AxisHandler).IsMonitoringForClient(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 锁定驱动程序以进行排他性访问
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverLock(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // A false reply from Lock, such as the driver refusing the lock, and a thrown
                // exception both give RECODE_FAILURE.
                result = ((IMTBBase)Manager.AxisHandler).Lock(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 启动驱动程序实例的监视器
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverStartMonitoring(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Starts monitoring under MicroscopeID; ZDriverStopMonitoring must pass the same
                // ID to end it.
                result = ((IMTBBase)Manager.AxisHandler).StartMonitoring(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 停止驱动程序实例的监视器。
        /// </summary>
        /// <param name="Manager">Manager实例</param>

        public static int ZDriverStopMonitoring(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The driver's bool reply becomes the status code.
                result = ((IMTBBase)Manager.AxisHandler).StopMonitoring(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 解锁驱动程序
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        public static int ZDriverUnlock(IMicroscope Manager)
        {
            int result = Settings.RECODE_FAILURE;
            try
            {
                // Releases the lock taken by ZDriverLock under the same MicroscopeID.
                result = ((IMTBBase)Manager.AxisHandler).Unlock(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// 等待驱动程序运行到最后一个命令的准备就绪状态
        /// </summary>
        /// <param name="Manager">Manager实例</param>
        /// <param name="timeout">超时 (毫秒)</param>

        public static int ZDriverWaitReady(IMicroscope Manager, int timeout)
        {
            // Success here means the driver reported ready within the timeout.
            int result = Settings.RECODE_FAILURE;
            try
            {
                // The timeout, in milliseconds, is forwarded as given. A false reply and an
                // exception both map to RECODE_FAILURE.
                result = ((IMTBBase)Manager.AxisHandler).WaitReady(timeout) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtil.Print_Exception(ex);
            }
            return result;
        }

        #endregion

        #endregion
    }
}
