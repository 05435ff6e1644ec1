/*
 * Wraps the lamp handler and the RL/TL switch of an IMicroscope in static methods that each make
 * one hardware API call and turn the outcome into a plain return value. Boolean answers map true
 * to Settings.RECODE_SUCCEED and false to Settings.RECODE_FAILURE. Any exception is passed to
 * PRISAVOUtil.Print_Exception, and the method returns its starting default: RECODE_FAILURE for int
 * results, 0.0 for doubles and null for the unit string. The class keeps no state, and each method
 * reads what it needs from the Manager argument. The positional getters and setters all use
 * Manager.MTBUnit, so values read and written are in the same unit.
 */
using System;
using PRISAVOUtils;
using ZEISS.MTB.Api;

namespace SelnoLix
{
    /// <summary>
    /// Has only static members and no fields, so calls can be made in any order and depend only on
    /// the Manager passed in.
    /// </summary>
    public class LampController
    {
		/// <summary>
		/// Returns the handler's lamp type as its underlying enum number, so callers compare the
		/// result against that enumeration's values.
		/// </summary>
		public static int LampType(IMicroscope Manager)
		{
			// Pre-set to the failure code so that a throw anywhere in the try block leaves failure
			// as the result; every method below follows this pattern.
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (int)Manager.LampHandler.LampType;
			}
			catch(System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// A false reading and an exception both give RECODE_FAILURE, so failure here only means
		/// the lamp was not reported as active.
		/// </summary>
		public static int LampIsActive(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (Manager.LampHandler.IsActive) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Like LampType, this exposes the enum value as a raw int.
		/// </summary>
		public static int LampLightPathLocation(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (int)Manager.LampHandler.LightPathLocation;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampHasRemote(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (Manager.LampHandler.HasRemote) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampHasOnOff(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (Manager.LampHandler.HasOnOff) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampHas3200K(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (Manager.LampHandler.Has3200K) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Only MTBOnOff_On counts as success; every other MTBOnOff value, Off included, gives
		/// RECODE_FAILURE.
		/// </summary>
		public static int LampGet3200K(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (Manager.LampHandler.Get3200K() == MTBOnOff.MTBOnOff_On) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampGetOnOff(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (Manager.LampHandler.GetOnOff() == MTBOnOff.MTBOnOff_On) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampGetRemote(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = (Manager.LampHandler.GetRemote() == MTBOnOff.MTBOnOff_On) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// The bool becomes MTBOnOff_On for true and MTBOnOff_Off for false before it reaches the
		/// handler.
		/// </summary>
		public static int LampSetRemote(IMicroscope Manager, bool onOff)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.LampHandler.SetRemote(onOff ? MTBOnOff.MTBOnOff_On : MTBOnOff.MTBOnOff_Off);
				// Reached only if SetRemote returned without throwing, so success reports that the
				// call went through, not a read-back of the remote state.
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// The int mode is cast to MTBCmdSetModes without a range check; a C# enum cast accepts any
		/// int, so an unlisted value reaches the API unchanged.
		/// </summary>
		public static int LampSet3200K(IMicroscope Manager, bool onOff, int mode)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.LampHandler.Set3200K(onOff ? MTBOnOff.MTBOnOff_On : MTBOnOff.MTBOnOff_Off, (MTBCmdSetModes)mode);
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampSetOnOff(IMicroscope Manager, bool onOff, int mode)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.LampHandler.SetOnOff(onOff ? MTBOnOff.MTBOnOff_On : MTBOnOff.MTBOnOff_Off, (MTBCmdSetModes)mode);
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Same as the three-argument overload, except the timeout is passed straight to the API
		/// call.
		/// </summary>
		public static int LampSet3200K(IMicroscope Manager, bool onOff, int mode, int timeout)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.LampHandler.Set3200K(onOff ? MTBOnOff.MTBOnOff_On : MTBOnOff.MTBOnOff_Off, (MTBCmdSetModes)mode, timeout);
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampSetOnOff(IMicroscope Manager, bool onOff, int mode, int timeout)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.LampHandler.SetOnOff(onOff ? MTBOnOff.MTBOnOff_On : MTBOnOff.MTBOnOff_Off, (MTBCmdSetModes)mode, timeout);
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}

		//关于Lamp as a positioner(MTBContinual)
		public static int LampIsOnHWLimit(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				switch (Manager.LampHandler.IsOnHWLimit)
				{
					case MTBLimits.MTBLimits_None:
						ret = Settings.RECODE_FAILURE;
						break;
					case MTBLimits.MTBLimits_Hard:
						ret = Settings.RECODE_SUCCEED;
						break;
					case MTBLimits.MTBLimits_Soft:
						ret = Settings.RECODE_WARNING;
						break;
					// Catches any value outside the three named members and treats it as not on a
					// limit.
					default:
						ret = Settings.RECODE_FAILURE;
						break;
				}
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// After an exception this returns 0.0, which cannot be told apart from a real bound of
		/// zero.
		/// </summary>
		public static double LampGetMaxPosition(IMicroscope Manager)
		{
			double ret = 0.0;
			try
			{
				// The unit comes from Manager.MTBUnit, the same unit LampSetPosition writes in, so
				// bounds and positions can be compared directly.
				ret = Manager.LampHandler.GetMaxPosition(Manager.MTBUnit);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static double LampGetMinPosition(IMicroscope Manager)
		{
			double ret = 0.0;
			try
			{
				ret = Manager.LampHandler.GetMinPosition(Manager.MTBUnit);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static double LampGetPosition(IMicroscope Manager)
		{
			double ret = 0.0;
			try
			{
				ret = Manager.LampHandler.GetPosition(Manager.MTBUnit);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Returns the unit count itself on success. After an exception it returns RECODE_FAILURE,
		/// an int that shares the same range as a count.
		/// </summary>
		public static int LampGetPositionUnitCount(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.GetPositionUnitCount();
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Reads the target position in Manager.MTBUnit; it is read separately from the current
		/// position that LampGetPosition returns.
		/// </summary>
		public static double LampGetTargetPosition(IMicroscope Manager)
		{
			double ret = 0.0;
			try
			{
				ret = Manager.LampHandler.GetTargetPosition(Manager.MTBUnit);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static double LampMaxDeviation(IMicroscope Manager)
		{
			double ret = 0.0;
			try
			{
				ret = Manager.LampHandler.MaxDeviation(Manager.MTBUnit);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static double LampStepWidth(IMicroscope Manager)
		{
			double ret = 0.0;
			try
			{
				ret = Manager.LampHandler.StepWidth(Manager.MTBUnit);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static double LampTypicalDeviation(IMicroscope Manager)
		{
			double ret = 0.0;
			try
			{
				ret = Manager.LampHandler.TypicalDeviation(Manager.MTBUnit);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// The index is passed through unchecked. LampGetPositionUnitCount gives the number of
		/// units to index over. Returns null after an exception.
		/// </summary>
		public static string LampGetPositionUnit(IMicroscope Manager, int index)
		{
			string ret = null;
			try
			{
				ret = Manager.LampHandler.GetPositionUnit(index);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// The position is taken in Manager.MTBUnit. If MTBUnit changes between reading the bounds
		/// and calling this, the same number means a different physical position.
		/// </summary>
		public static int LampSetPosition(IMicroscope Manager, double position, int mode)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.LampHandler.SetPosition(position, Manager.MTBUnit, (MTBCmdSetModes)mode);
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Identical to the overload above, with the timeout forwarded to the API.
		/// </summary>
		public static int LampSetPosition(IMicroscope Manager, double position, int mode, int timeout)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.LampHandler.SetPosition(position, Manager.MTBUnit, (MTBCmdSetModes)mode, timeout);
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}

		public static int LampIsMonitoring(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.IsMonitoring ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampIsLocked(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.IsLocked ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampIsBusy(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.IsBusy ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampHasMonitoring(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.HasMonitoring ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Passes Manager.MicroscopeID as the client identifier; all the client-scoped lock and
		/// monitoring calls below do the same.
		/// </summary>
		public static int LampIsLockedForClient(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.IsLockedForClient(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampIsMonitoringForClient(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.IsMonitoringForClient(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// The result comes from the bool that Lock returns, not just from the absence of an
		/// exception, unlike the Set methods above.
		/// </summary>
		public static int LampLock(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.Lock(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampStartMonitoring(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.StartMonitoring(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampStopMonitoring(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.StopMonitoring(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int LampUnlock(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.Unlock(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}

		/// <summary>
		/// The timeout goes straight to WaitReady. A false return and an exception both give
		/// RECODE_FAILURE.
		/// </summary>
		public static int LampWaitReady(IMicroscope Manager, int timeout)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.LampHandler.WaitReady(timeout) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		
		
		//lamp as MTBRLTLswitch
		public static int SetLampILTLSwitch(IMicroscope Manager, bool enable, int mode)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				int position = enable ? 1 : 0;
				// The position is cast to short before the call, and mode is cast to
				// MTBCmdSetModes unchecked, as elsewhere.
				ret = Manager.MTBRLTLSwitch.SetPosition((short)position, (MTBCmdSetModes)mode) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch(System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}			
			return ret;
		}
		/// <summary>
		/// Returns the switch position as an int, normally the 0 or 1 set by SetLampILTLSwitch.
		/// After an exception it returns RECODE_FAILURE.
		/// </summary>
		public static int GetLampILTLSwitch(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Convert.ToInt32(Manager.MTBRLTLSwitch.Position);
			}
			catch(System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
	}
}
