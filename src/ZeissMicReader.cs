/*
 * Wraps one MTB API session in a single shared object. It logs in, initializes the session, opens
 * device 0 by default and caches that device's components by ID for the rest of the program. Open
 * runs initManager, Init, initMicroscope and initMTBModules in order, and each step creates its
 * missing prerequisite itself, so initManager already calls Login and Init. The isLogin and isInit
 * flags and the MicID string carry the session state that each step checks before acting. Close
 * only logs out, so the manager, device and component dictionary stay cached for a later Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZEISS.MTB.Api;
using PRISAVOInterfaces;

namespace SelnoLix
{
    /// <summary>
    /// Instances come only from GetInstance, since the constructor is private.
    /// </summary>
    public class ZeissMicReader : PRISAVOInterfaces.PRISAVOInterface, IMicroscope, IDisposable
    {
        /// <summary>
        /// Lock object for the double-checked creation in GetInstance.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// Set once by GetInstance and never cleared in this class.
        /// </summary>
        private static IMicroscope uniqueInstance;

        /// <summary>
        /// Device taken from MicManager by MicDeviceID; null until initMicroscope succeeds.
        /// </summary>
        private IMTBDevice Microscope;
        /// <summary>
        /// Created lazily by initMTBConnection; login, init and root lookups all go through it.
        /// </summary>
        private MTBConnection MicConnection;
        /// <summary>
        /// Session ID from Login; null or empty both mean not logged in, as hasMTBID checks.
        /// </summary>
        private string MicID;
        /// <summary>
        /// Root object from GetRoot for the current ID, set only after the session is initialized.
        /// </summary>
        private IMTBRoot MicManager;
        /// <summary>
        /// Components keyed by their ID string, filled by initMTBModules, stored as object and cast
        /// back by the accessors.
        /// </summary>
        private Dictionary<string, object> MicModules;
        /// <summary>
        /// Filled from the connection's build version in initManager, not from the device.
        /// </summary>
        private string MicType;
        private string MicVersion;

        /// <summary>
        /// Result of the last Open; Logout clears it.
        /// </summary>
        private bool isSucceed;
        private bool isLogin;
        /// <summary>
        /// IsInit requires both this field and isLogin, so after Logout the session reads as not
        /// initialized even if this field is still true.
        /// </summary>
        private bool isInit;
        private string MicAxisUnit;
        private string MicUnit;
        private string MicSpeedUnit;
        private string MicLightUnit;
        /// <summary>
        /// Index passed to GetDevice; the int default 0 is used unless DeviceID is set before the
        /// device is fetched.
        /// </summary>
        private int MicDeviceID;

        private ZeissMicReader()
        {
            initialization("ZeissMicReader");
        }

        ~ZeissMicReader()
        {
            deinitialize();
        }

        /// <summary>
        /// Dispose and the finalizer both call the inherited deinitialize.
        /// </summary>
        public void Dispose()
        {
            deinitialize();
        }
        /// <summary>
        /// 初始化 变量
        /// </summary>
        public override void initValue()
        {
            // Ensures the manager exists, which in turn logs in and initializes when needed.
            initManager();
        }

        /// <summary>
        /// 释放 变量
        /// </summary>
        public override void deleValue()
        {
            // Drops the cached manager only; the login session, device and component dictionary
            // are left as they are.
            deleManager();
        }
        public IMicroscope Instance()
        {
            // Returns the shared object, the only instance given the private constructor.
            return GetInstance();
        }

        public static IMicroscope GetInstance()
        {
            // The outer null test skips the lock once the instance exists, and the inner test
            // stops two threads that both passed the outer test from each constructing one.
            if (uniqueInstance == null)
            {
                lock (locker)
                {
                    if (uniqueInstance == null)
                    {
                        uniqueInstance = new ZeissMicReader();
                    }
                }
            }
            return uniqueInstance;
        }

        public IMTBDevice ZeissMicroscope { get { return Microscope; } }

        public bool IsLogin { get { return isLogin; } }

        public bool IsLogout { get { return !isLogin; } }

        /// <summary>
        /// Logout clears isLogin, which is enough to make this false without touching isInit.
        /// </summary>
        public bool IsInit { get { return isLogin && isInit; } }

        public bool hasMicroscope { get { return Microscope != null; } }

        public bool hasMTBConnection { get { return MicConnection != null; } }

        /// <summary>
        /// An empty ID counts as absent, matching the empty string Login writes before its out
        /// call.
        /// </summary>
        public bool hasMTBID { get { return MicID != null && MicID.Length > 0; } }

        public bool hasManager { get { return MicManager != null; } }

        public bool hasMTBModules { get { return MicModules != null; } }

        public int Accessibility
        {
            get
            {
                // The device's accessibility value is cast to int; 0 when no device has been
                // opened.
                return hasMicroscope ?
                    (int)Microscope.Accessibility : 0;
            }
        }

        public bool IsValid
        {
            get
            {
                // Requires connection, ID, manager and component dictionary but not the device,
                // and an empty dictionary still counts.
                return hasManager &&
                    hasMTBConnection && hasMTBID && hasMTBModules;
            }
        }

        //初始 + 登陆 + 连接
        public bool IsAvailable { get { return IsValid && hasMTBID && IsLogin && IsInit; } }

        //初始 + 登陆 + 连接
        public bool IsOpen
        {
            get
            {
                // IsInit already implies IsLogin and IsValid includes hasMTBID, so this equals
                // IsValid && IsInit.
                return IsValid && hasMTBID && IsLogin && IsInit;
            }
        }

        public string MicroscopeType
        {
            // Holds the MTB build version captured by initManager; null before that.
            get { return MicType; }
        }

        public string MicroscopeVersion
        {
            get { return MicVersion; }
        }

        public string MicroscopeID
        {
            // An empty ID is returned as null, so callers only need a null test.
            get { return MicID == null || MicID.Length <= 0 ? null : MicID; }
        }

        public bool IsSucceed
        {
            get { return isSucceed; }
        }

        /// <summary>
        /// 设备 id 应该是 0
        /// </summary>
        public int DeviceID
        {
            // Read by initMicroscope only when no device is cached, so a change after Open has no
            // effect until deleMicroscope drops the device.
            get { return MicDeviceID; }
            set { MicDeviceID = value; }
        }

        public string MTBAxisUnit
        {
            get { return MicAxisUnit; }
            set { MicAxisUnit = value; }
        }

        public string MTBUnit
        {
            get { return MicUnit; }
            set { MicUnit = value; }
        }

        public string MTBSpeedUnit
        {
            get { return MicSpeedUnit; }
            set { MicSpeedUnit = value; }
        }

        public string MTBLightUnit
        {
            get { return MicLightUnit; }
            set { MicLightUnit = value; }
        }

        /// <summary>
        /// 打开 显微镜：
        /// 1. 初始 Manager
        /// 2. 调用 MTB 程序（BIOS）
        /// 3. 初始 Device 
        /// 4. 初始 MTBModules
        /// 5. 枚举 MTBModules
        /// </summary>
        /// <returns></returns>
        public int Open()
        {
            // Starts as failure, so an exception anywhere in the chain returns failure.
            int flag = PRISAVOUtils.Settings.RECODE_FAILURE;
            try
            {
                // Order matters: the manager must exist before a device can be fetched, and the
                // device before its components. Each call is a no-op if its object already exists;
                // Init logs in and initializes again after a Close, which keeps the manager.
                initManager();

                Init();

                initMicroscope();

                initMTBModules();

                // Counts devices under the manager; 0 when there is no manager or the call throws.
                int count = getDeviceCount();

                Console.WriteLine(string.Format("deviceCount:{0} IsLogin: {1} IsInit: {2}",
                                                    count, IsLogin, IsInit));

                // Success needs the session initialized, at least one device reported and the
                // device opened. A missing component list does not count as failure.
                flag = (IsInit && count > 0 && hasMicroscope) ? PRISAVOUtils.Settings.RECODE_SUCCEED : PRISAVOUtils.Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }
            // isSucceed also needs IsOpen, which checks the connection and component dictionary; a
            // failed component scan nulls the dictionary, so flag can be success while isSucceed
            // is false.
            isSucceed = IsOpen && flag == PRISAVOUtils.Settings.RECODE_SUCCEED;
            return flag;
        }

        public int Close()
        {
            int flag = PRISAVOUtils.Settings.RECODE_FAILURE;
            try
            {
                // The manager, device and modules stay cached, so ReOpen reuses them.
                Logout();

                // Logout clears isLogin on every path, so this is success whenever Logout returns.
                flag = IsLogout ? PRISAVOUtils.Settings.RECODE_SUCCEED : PRISAVOUtils.Settings.RECODE_FAILURE;
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }
            return flag;
        }

        public int ReOpen()
        {
            // Logging out first makes Open's Init log in again and initialize the new ID, because
            // Login resets isInit; initManager and initMicroscope keep their cached objects.
            Close();
            return Open();
        }

        //-------------------------------------------------------------------------------

        /// <summary>
        /// 初始 MTBConnection
        /// </summary>
        public void initMTBConnection()
        {
            try
            {
                // Creates the connection once; later calls keep the existing one.
                if (!hasMTBConnection)
                {
                    //初始 控制台
                    MicConnection = new MTBConnection();
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                // After a failed construction there is no connection, so Login sees
                // hasMTBConnection false and sends nothing.
                MicConnection = null;
            }
        }

        public int getDeviceCount()
        {
            int count = 0;
            try
            {
                if (hasManager)
                {
                    count = MicManager.GetDeviceCount();
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }
            return count;
        }

        /// <summary>
        /// 初始 MTB 标识
        /// </summary>
        public void initMTBID()
        {
            try
            {
                if (!hasMTBConnection)
                {
                    initMTBConnection();
                }
                // Login returns at once when already logged in, so this sends a login only for a
                // fresh session.
                Login();
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                // Clears the ID on failure so hasMTBID reports no session.
                MicID = null;
            }
        }

        /// <summary>
        /// 初始化 显微镜
        /// </summary>
        public int Init()
        {
            try
            {
                // Skips everything when already initialized, so repeated calls do not re-run the
                // MTB Init.
                if (!IsInit)
                {
                    if (!IsLogin)
                    {
                        // Init needs an ID, so it logs in first.
                        Login();
                    }
                    if (IsLogin && hasMTBConnection && hasMTBID)
                    {

                        MicConnection.Init(MicID);

                        // Success is judged by the connection's ID being non-empty after Init, not
                        // by a return value.
                        isInit = MicConnection.ID.Length > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                isInit = false;
            }
            // Returns success whenever an ID exists, even if initialization failed; Open checks
            // IsInit itself.
            return hasMTBID ? PRISAVOUtils.Settings.RECODE_SUCCEED : PRISAVOUtils.Settings.RECODE_FAILURE;
        }

        /// <summary>
        /// 登陆 显微镜
        /// </summary>
        public int Login()
        {
            try
            {
                // When already logged in, nothing is sent and the existing ID decides the result.
                if (!IsLogin)
                {
                    if (!hasMTBConnection)
                    {
                        initMTBConnection();
                    }
                    if (hasMTBConnection)
                    {
                        // Cleared before the call; the out argument overwrites it.
                        MicID = "";

                        MicConnection.Login("en", out MicID); //启动服务

                        // Login success is read from the connection's ID rather than from the out
                        // value.
                        isLogin = MicConnection.ID.Length > 0;

                        if (!isLogin)
                        {
                            MicID = null;
                        }
                        else
                        {
                            // The stored ID is taken from the connection, replacing what the out
                            // argument gave.
                            MicID = MicConnection.ID;

                            // A new ID is not initialized yet, so Init runs again for it.
                            isInit = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                // Only the flag is cleared here; the returned code still follows whatever ID is
                // stored.
                isLogin = false;
            }
            return hasMTBID ? PRISAVOUtils.Settings.RECODE_SUCCEED : PRISAVOUtils.Settings.RECODE_FAILURE;
        }

        /// <summary>
        /// 正常登出 MTB
        /// </summary>
        public int Logout()
        {
            try
            {
                // A logout is sent only when logged in; otherwise only the flags below are
                // cleared.
                if (isLogin)
                {
                    if (hasMTBConnection && hasMTBID)
                    {
                        // If this call throws, MicID is never cleared, so the result below reports
                        // failure while isLogin is still forced false.
                        MicConnection.Logout(MicID);
                    }

                    isLogin = false;

                    MicID = null;
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }
            isLogin = false;

            isSucceed = false;

            // Inverted against Login: success means no ID remains.
            return hasMTBID ? PRISAVOUtils.Settings.RECODE_FAILURE : PRISAVOUtils.Settings.RECODE_SUCCEED;
        }

        /// <summary>
        /// 初始 MTB 管理器
        /// </summary>
        public void initManager()
        {
            try
            {
                // An existing manager is kept across Logout and a new login, so it is fetched
                // again only after deleManager.
                if (!hasManager)
                {
                    if (!isLogin)
                    {
                        Login();
                    }
                    if (!IsInit)
                    {
                        Init();
                    }
                    // GetRoot needs an initialized session; if login or init failed, the manager
                    // stays null and the later steps in Open do nothing.
                    if (isInit && hasMTBID && hasMTBConnection)
                    {
                        MicManager = MicConnection.GetRoot(MicID);

                        // Both version strings are read from the connection, not from the device.
                        MicVersion = MicConnection.MTBVersion;

                        MicType = MicConnection.MTBBuildVersion;
                    }
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                MicManager = null;
            }
        }

        /// <summary>
        /// 释放 MTB 管理器
        /// </summary>
        public void deleManager()
        {
            try
            {
                if (hasManager)
                {
                    // Only the reference is dropped; the GC.Collect below lets the collector
                    // reclaim it if nothing else holds it.
                    MicManager = null;
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                MicManager = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// 初始为显微镜设备
        /// </summary>
        public void initMicroscope()
        {
            try
            {
                if (!hasMicroscope)
                {
                    if (!hasManager)
                    {
                        initManager();
                    }
                    if (hasManager)
                    {
                        // Uses MicDeviceID, 0 unless set; an exception leaves Microscope null and
                        // is only printed.
                        Microscope = MicManager
                            .GetDevice(MicDeviceID);
                    }
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }
        }

        /// <summary>
        /// 释放显微镜设备
        /// </summary>
        public void deleMicroscope()
        {
            try
            {
                // Dropping the device makes the next initMicroscope fetch it again with the
                // current DeviceID.
                Microscope = null;
                GC.Collect();
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }
        }
        //-------------------------------------------------------------------

        /// <summary>
        /// 初始 MTB 所有模块
        /// </summary>
        public void initMTBModules()
        {
            try
            {
                // An existing dictionary is reused, so a re-run adds or replaces entries by ID and
                // never removes IDs the device no longer reports.
                if (!hasMTBModules)
                {
                    MicModules = new Dictionary<string, object>();
                }
                // Without a device the dictionary stays empty but non-null, which still satisfies
                // hasMTBModules.
                if (hasMicroscope)
                {
                    int count = Microscope.GetComponentCount();

                    string list = "";

                    for (int index = 0; index < count; index++)
                    {
                        IMTBComponent component = Microscope.GetComponent(index);
                        // Indexer assignment: a duplicate ID replaces the earlier component
                        // instead of throwing as Add would.
                        MicModules[component.ID] = component;

                        // Builds a tab-separated ID list for the console print below.
                        list += component.ID + "\t";
                    }

                    Console.WriteLine(list + "\r\n");

                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                // A failure drops the whole dictionary, which makes IsValid and IsOpen false.
                MicModules = null;
            }
        }

        /// <summary>
        /// 删除 MTB 所有模块
        /// </summary>
        public void deleMTBModules()
        {
            try
            {
                if (hasMTBModules)
                {
                    MicModules.Clear();
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }
            // Set to null on every path, even if Clear threw.
            MicModules = null;
            GC.Collect();
        }

        public string[] ComponentIDs()
        {
            string[] dics = null;
            try
            {
                if (hasMTBModules)
                {
                    // Returns a copy of the keys: null without a dictionary, empty when the device
                    // reported no components.
                    dics = MicModules.Keys.ToArray();
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }

            return dics;
        }

        public IMTBComponent Handler(string ComponentID)
        {
            IMTBComponent component = null;
            try
            {
                // A null ComponentID makes ContainsKey throw; the catch turns that into a null
                // result.
                if (hasMTBModules && MicModules.ContainsKey(ComponentID))
                {
                    // Every stored value came from GetComponent, so this cast matches what
                    // initMTBModules put in.
                    component = (IMTBComponent)MicModules[ComponentID];
                }
            }
            catch (Exception ex)
            {
                PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
            }
            return component;
        }

        /// <summary>
        /// FocusHandler, AxisHandler, MoveHandler, SpeedHandler and MTBFocus all read the
        /// "MTBFocus" entry, each cast to a different interface; a component lacking that interface
        /// raises InvalidCastException, which the catch turns into null.
        /// </summary>
        public IMTBFocus FocusHandler
        {
            get
            {
                IMTBFocus handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBFocus"))
                    {
                        handle = (IMTBFocus)MicModules["MTBFocus"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Same component as FocusHandler, viewed as IMTBAxis.
        /// </summary>
        public IMTBAxis AxisHandler
        {
            get
            {
                IMTBAxis handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBFocus"))
                    {
                        handle = (IMTBAxis)MicModules["MTBFocus"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Same component, viewed as IMTBMove.
        /// </summary>
        public IMTBMove MoveHandler
        {
            get
            {
                IMTBMove handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBFocus"))
                    {
                        handle = (IMTBMove)MicModules["MTBFocus"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Same component, viewed as IMTBContinualSpeed.
        /// </summary>
        public IMTBContinualSpeed SpeedHandler
        {
            get
            {
                IMTBContinualSpeed handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBFocus"))
                    {
                        handle = (IMTBContinualSpeed)MicModules["MTBFocus"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Returns the same entry as MTBRLTLSwitch.
        /// </summary>
        public IMTBChanger RLTLHandler
        {
            get
            {
                IMTBChanger handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBRLTLSwitch"))
                    {
                        handle = (IMTBChanger)MicModules["MTBRLTLSwitch"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Returns the same entry as MTBObjectiveChanger.
        /// </summary>
        public IMTBObjectiveChanger ObjectiveHandler
        {
            get
            {
                IMTBObjectiveChanger handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBObjectiveChanger"))
                    {
                        handle = (IMTBObjectiveChanger)MicModules["MTBObjectiveChanger"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// HalogenLamp, LampHandler and MTBTLHalogenLamp read the same entry and return the same
        /// object.
        /// </summary>
        public IMTBLamp HalogenLamp
        {
            get
            {
                IMTBLamp handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLHalogenLamp"))
                    {
                        handle = (IMTBLamp)MicModules["MTBTLHalogenLamp"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBLamp LampHandler
        {
            get
            {
                IMTBLamp handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLHalogenLamp"))
                    {
                        handle = (IMTBLamp)MicModules["MTBTLHalogenLamp"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// ApblHandler, LfblHandler and MTBTLFieldStop all return the "MTBTLFieldStop" component as
        /// IMTBServo.
        /// </summary>
        public IMTBServo ApblHandler
        {
            get
            {
                IMTBServo handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLFieldStop"))
                    {
                        handle = (IMTBServo)MicModules["MTBTLFieldStop"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBServo LfblHandler
        {
            get
            {
                IMTBServo handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLFieldStop"))
                    {
                        handle = (IMTBServo)MicModules["MTBTLFieldStop"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Looks up "MTBCondenserProperties" and returns null if the device reported no such ID.
        /// </summary>
        public IMTBContrastChangerProperties MTBCondenserProperties
        {
            get
            {
                IMTBContrastChangerProperties handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBCondenserProperties"))
                    {
                        handle = (IMTBContrastChangerProperties)MicModules["MTBCondenserProperties"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBEyepiece MTBEyePiece
        {
            get
            {
                IMTBEyepiece handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBEyePiece"))
                    {
                        handle = (IMTBEyepiece)MicModules["MTBEyePiece"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBFocus MTBFocus
        {
            get
            {
                IMTBFocus handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBFocus"))
                    {
                        handle = (IMTBFocus)MicModules["MTBFocus"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Comes from the component dictionary, separate from MicManager, which holds the IMTBRoot.
        /// </summary>
        public IMTBMicroscopeManager MTBMicroscopeManager
        {
            get
            {
                IMTBMicroscopeManager handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBMicroscopeManager"))
                    {
                        handle = (IMTBMicroscopeManager)MicModules["MTBMicroscopeManager"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBObject MTBObject
        {
            get
            {
                IMTBObject handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBObject"))
                    {
                        handle = (IMTBObject)MicModules["MTBObject"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBObjectiveChanger MTBObjectiveChanger
        {
            get
            {
                IMTBObjectiveChanger handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBObjectiveChanger"))
                    {
                        handle = (IMTBObjectiveChanger)MicModules["MTBObjectiveChanger"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBChanger MTBRLTLSwitch
        {
            get
            {
                IMTBChanger handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBRLTLSwitch"))
                    {
                        handle = (IMTBChanger)MicModules["MTBRLTLSwitch"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBServo MTBTLFieldStop
        {
            get
            {
                IMTBServo handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLFieldStop"))
                    {
                        handle = (IMTBServo)MicModules["MTBTLFieldStop"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Filter changers 1 and 2 are separate entries, and either is null when the device did not
        /// report it.
        /// </summary>
        public IMTBFilterChanger MTBTLFilterChanger1
        {
            get
            {
                IMTBFilterChanger handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLFilterChanger1"))
                    {
                        handle = (IMTBFilterChanger)MicModules["MTBTLFilterChanger1"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBFilterChanger MTBTLFilterChanger2
        {
            get
            {
                IMTBFilterChanger handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLFilterChanger2"))
                    {
                        handle = (IMTBFilterChanger)MicModules["MTBTLFilterChanger2"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        public IMTBLamp MTBTLHalogenLamp
        {
            get
            {
                IMTBLamp handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLHalogenLamp"))
                    {
                        handle = (IMTBLamp)MicModules["MTBTLHalogenLamp"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }

        /// <summary>
        /// Like every fixed-ID accessor, it returns null before Open has filled the dictionary.
        /// </summary>
        public IMTBFilterChanger MTBTLVirtualFilterChanger
        {
            get
            {
                IMTBFilterChanger handle = null;
                try
                {
                    if (hasMTBModules && MicModules.ContainsKey("MTBTLVirtualFilterChanger"))
                    {
                        handle = (IMTBFilterChanger)MicModules["MTBTLVirtualFilterChanger"];
                    }
                }
                catch (Exception ex)
                {
                    PRISAVOUtils.PRISAVOUtil.Print_Exception(ex);
                }
                return handle;
            }
        }
    }
}
