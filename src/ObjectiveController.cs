/*
 * Wraps the objective handler of an IMicroscope in static methods shaped like the lamp wrappers.
 * Each method makes one API call in a try block, maps bool results to Settings.RECODE_SUCCEED or
 * RECODE_FAILURE, and on an exception calls PRISAVOUtil.Print_Exception and returns
 * RECODE_FAILURE. Positions go to and from callers as ints: reads pass through Convert.ToInt32 and
 * writes through Convert.ToInt16. A requested position outside the short range therefore fails
 * before the handler is called. Lock, unlock and monitoring calls pass Manager.MicroscopeID as the
 * client.
 */
using System;
using PRISAVOUtils;
using ZEISS.MTB.Api;

namespace SelnoLix
{
    public class ObjectiveController
    {
		/// <summary>
		/// A false reading and an exception both return RECODE_FAILURE.
		/// </summary>
		public static int ObjectiveIsMonitoring(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.IsMonitoring ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int ObjectiveIsLocked(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.IsLocked ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int ObjectiveIsBusy(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.IsBusy ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int ObjectiveHasMonitoring(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.HasMonitoring ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Asks about the client identified by Manager.MicroscopeID, not about any client.
		/// </summary>
		public static int ObjectiveIsLockedForClient(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.IsLockedForClient(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int ObjectiveIsMonitoringForClient(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.IsMonitoringForClient(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Success depends on the bool that Lock returns; a refused lock gives RECODE_FAILURE just
		/// as an exception does.
		/// </summary>
		public static int ObjectiveLock(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.Lock(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int ObjectiveStartMonitoring(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.StartMonitoring(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int ObjectiveStopMonitoring(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.StopMonitoring(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int ObjectiveUnlock(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.Unlock(Manager.MicroscopeID) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// The timeout is forwarded unchanged; a false return from WaitReady gives RECODE_FAILURE.
		/// </summary>
		public static int ObjectiveWaitReady(IMicroscope Manager, int timeout)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Manager.ObjectiveHandler.WaitReady(timeout) ? Settings.RECODE_SUCCEED : Settings.RECODE_FAILURE;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// The result is either the position converted with Convert.ToInt32 or, after an exception,
		/// RECODE_FAILURE.
		/// </summary>
		public static int ObjectiveAbsPosition(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Convert.ToInt32(Manager.ObjectiveHandler.Position);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Together with ObjectiveMaxPosition this gives the range of positions a caller can pass
		/// to ObjectiveSetPosition.
		/// </summary>
		public static int ObjectiveMinPosition(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Convert.ToInt32(Manager.ObjectiveHandler.MinPosition);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		public static int ObjectiveMaxPosition(IMicroscope Manager)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				ret = Convert.ToInt32(Manager.ObjectiveHandler.MaxPosition);
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Convert.ToInt16 throws OverflowException for values outside -32768..32767. For example,
		/// 40000 is caught here and returns RECODE_FAILURE without SetPosition being called.
		/// Success means only that no exception occurred.
		/// </summary>
		public static int ObjectiveSetPosition(IMicroscope Manager, int position, int mode, int timeout)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.ObjectiveHandler.SetPosition(Convert.ToInt16(position), (MTBCmdSetModes)mode, timeout);
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
		/// <summary>
		/// Same as the overload above but with no timeout argument passed to the handler.
		/// </summary>
		public static int ObjectiveSetPosition(IMicroscope Manager, int position, int mode)
		{
			int ret = Settings.RECODE_FAILURE;
			try
			{
				Manager.ObjectiveHandler.SetPosition(Convert.ToInt16(position), (MTBCmdSetModes)mode);
				ret = Settings.RECODE_SUCCEED;
			}
			catch (System.Exception ex)
			{
				PRISAVOUtil.Print_Exception(ex);
			}
			return ret;
		}
	}
}
