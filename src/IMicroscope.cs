/*
 * Declares the contract for a microscope wrapper over the ZEISS MTB API. It covers status flags
 * and identity strings, unit settings, and connection and session calls that report an int result.
 * It also covers creating and removing the manager and module objects, and typed accessors for
 * individual components. Since it extends IDisposable, callers get a Dispose method to release the
 * wrapper.
 */
using System;

using ZEISS.MTB;
using ZEISS.MTB.Api;

namespace SelnoLix
{
    public interface IMicroscope: IDisposable
    {
        #region 駐入狀態檢查
        /// <summary>
        /// All of these flags are getter-only, so only an implementation can change them; callers
        /// can read them to see which layer is present.
        /// </summary>
        bool hasMicroscope { get; }
        bool hasMTBConnection { get; }
        bool hasMTBID { get; }
        bool hasManager { get; }
        bool hasMTBModules { get; }
        #endregion


        #region 顯微鏡狀態檢查
        //是否有顯微鏡
        bool IsValid { get; }

        //是否可以操作
        bool IsAvailable { get; }

        //是否有打開
        bool IsOpen { get; }

        //是否能夠操作，IsAvailable 狀態翻譯（0 代表沒有打開、-1 代表打開中無法操作、1代表已經打開可以操作）
        int Accessibility { get; }

        //是否登入
        bool IsLogin { get; }

        //是否初始化
        bool IsInit { get; }

        //顯微鏡型號
        string MicroscopeType { get; }

        //顯微鏡韌體版本
        string MicroscopeVersion { get; }

        //顯微鏡序號
        string MicroscopeID { get; }

        //IsOpen==true && IsInit==true && IsLogin==true 且沒有錯誤代碼
        bool IsSucceed { get; }

        //有幾個目前連接的裝置數量,預設情況下使用第一個
        int DeviceID { get; set; }
        #endregion

        #region 設定單位
        /// <summary>
        /// Units are plain strings with setters, so the interface places no limit on their values;
        /// an implementation decides which unit names it accepts.
        /// </summary>
        string MTBAxisUnit { get; set; }
        string MTBUnit { get; set; }
        string MTBSpeedUnit { get; set; }
        string MTBLightUnit { get; set; }
        #endregion

        #region 基礎介面


        /// <summary>
        /// Exposes the device as IMTBDevice, while the members below expose narrower MTB
        /// interfaces.
        /// </summary>
        IMTBDevice ZeissMicroscope { get; }

        //連線
        int Open();

        // 關閉 microscope 連線
        int Close();

        //先 Close 在 Open
        int ReOpen();

        //初始化
        int Init();

        //登入
        int Login();

        //登出
        int Logout();
        #endregion


        #region 顯微鏡管理器
        //初始化管理器
        void initManager();

        //刪除管理器
        void deleManager(); 
        #endregion


        #region 模組物件
        //初始化模組
        void initMTBModules();

        //刪除模組物件
        void deleMTBModules();  

        //ComponentID目錄
        string[] ComponentIDs();

        //有幾個目前連接的裝置數量
        int getDeviceCount();

        //動態管理模組物件
        IMTBComponent Handler(string ComponentID);

        /// <summary>
        /// Each handler is typed to a specific MTB interface, so callers reach component members
        /// without casting the IMTBComponent that Handler(string) returns.
        /// </summary>
        IMTBFocus FocusHandler { get; }

        IMTBAxis AxisHandler { get; }

        IMTBMove MoveHandler { get; }

        IMTBContinualSpeed SpeedHandler { get; }

        IMTBChanger RLTLHandler { get; }

        IMTBObjectiveChanger ObjectiveHandler { get; }

        IMTBLamp LampHandler { get; }
        
        /// <summary>
        /// ApblHandler and LfblHandler share the IMTBServo type, so only the property name tells
        /// the two servos apart.
        /// </summary>
        IMTBServo ApblHandler { get; }

        IMTBServo LfblHandler { get; }
        #endregion

        #region Property
        IMTBContrastChangerProperties MTBCondenserProperties { get; }
        IMTBEyepiece MTBEyePiece { get; }
        /// <summary>
        /// MTBFocus has the same type as FocusHandler; the interface does not say whether both
        /// return the same object.
        /// </summary>
        IMTBFocus MTBFocus { get; }
        IMTBMicroscopeManager MTBMicroscopeManager { get; }
        IMTBObject MTBObject { get; }
        IMTBObjectiveChanger MTBObjectiveChanger { get; }
        IMTBChanger MTBRLTLSwitch { get; }
        IMTBServo MTBTLFieldStop { get; }
        /// <summary>
        /// These two filter changers have the same type and differ only by their trailing number.
        /// </summary>
        IMTBFilterChanger MTBTLFilterChanger1 { get; }
        IMTBFilterChanger MTBTLFilterChanger2 { get; }
        IMTBLamp MTBTLHalogenLamp { get; }
        IMTBFilterChanger MTBTLVirtualFilterChanger { get; }
        #endregion
    }
}
