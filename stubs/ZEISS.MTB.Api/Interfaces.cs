// Stand-in for the vendor's MTB API (not the real one): the types and members that the project's
// files call, served by the simulated microscope in Microscope.cs and Components.cs.
namespace ZEISS.MTB.Api
{
    public enum MTBOnOff { MTBOnOff_Off = 0, MTBOnOff_On = 1 }

    public enum MTBDirection { MTBDirection_normal = 0, MTBDirection_invert = 1 }

    /// <summary>
    /// Which limit a position stands on or an axis has. Axes answer with lower / upper (both
    /// together as the two bits); the lamp answers Hard when it stands on an end of its range.
    /// </summary>
    public enum MTBLimits
    {
        MTBLimits_none = 0,
        MTBLimits_lower = 1,
        MTBLimits_upper = 2,
        MTBLimits_None = 0,
        MTBLimits_Hard = 4,
        MTBLimits_Soft = 8,
    }

    /// <summary>
    /// For SetPosition of a continual component, 0 is absolute and 1 is relative.
    /// </summary>
    public enum MTBCmdSetModes { MTBCmdSetModes_Absolute = 0, MTBCmdSetModes_Relative = 1 }

    public enum MTBCalibrationModes { MTBCalibrationModes_Full = 0, MTBCalibrationModes_Part = 1 }

    public enum MTBAccessibility { MTBAccessibility_NotOperable = -1, MTBAccessibility_Operable = 1 }

    public enum MTBLampType { MTBLampType_Halogen = 1 }

    public enum MTBLightPath { MTBLightPath_TL = 1 }

    public interface IMTBRoot
    {
        int GetDeviceCount();
        IMTBDevice GetDevice(int index);
    }

    public interface IMTBDevice
    {
        MTBAccessibility Accessibility { get; }
        int GetComponentCount();
        IMTBComponent GetComponent(int index);
    }

    public interface IMTBComponent
    {
        string ID { get; }
    }

    public interface IMTBBase : IMTBComponent
    {
        bool IsMonitoring { get; }
        bool IsLocked { get; }
        bool IsBusy { get; }
        bool HasMonitoring { get; }
        bool IsLockedForClient(string clientID);
        bool IsMonitoringForClient(string clientID);
        bool Lock(string clientID);
        bool Unlock(string clientID);
        bool StartMonitoring(string clientID);
        bool StopMonitoring(string clientID);
        bool WaitReady(int timeout);
    }

    public interface IMTBChanger : IMTBBase
    {
        short Position { get; }
        short MinPosition { get; }
        short MaxPosition { get; }
        bool SetPosition(short position, MTBCmdSetModes mode);
        bool SetPosition(short position, MTBCmdSetModes mode, int timeout);
    }

    public interface IMTBObjectiveChanger : IMTBChanger { }

    public interface IMTBFilterChanger : IMTBChanger { }

    public interface IMTBContinual : IMTBBase
    {
        MTBLimits IsOnHWLimit { get; }
        double AlignPosition(double position, string unit);
        double GetMaxPosition(string unit);
        double GetMinPosition(string unit);
        double GetPosition(string unit);
        double GetTargetPosition(string unit);
        string GetPositionUnit(int index);
        int GetPositionUnitCount();
        double MaxDeviation(string unit);
        double StepWidth(string unit);
        double TypicalDeviation(string unit);
        void SetPosition(string clientID, double position, string unit, MTBCmdSetModes mode);
        void SetPosition(string clientID, double position, string unit, MTBCmdSetModes mode, int timeout);
    }

    public interface IMTBMove : IMTBBase
    {
        double GetMaxMoveSpeed(string unit);
        double GetMinMoveSpeed(string unit);
        string GetSpeedUnit(int index);
        int GetSpeedUnitCount();
        bool Move(string clientID, double speed, string unit);
        bool Stop(string clientID);
    }

    public interface IMTBContinualSpeed : IMTBBase
    {
        bool HasContinualAcceleration { get; }
        bool HasContinualStartSpeed { get; }
        double GetContinualAcceleration(string unit);
        double GetContinualSpeed(string unit);
        double GetContinualStartSpeed(string unit);
        double GetMaxContinualAcceleration(string unit);
        double GetMaxContinualSpeed(string unit);
        double GetMaxContinualStartSpeed(string unit);
        double GetMinContinualAcceleration(string unit);
        double GetMinContinualSpeed(string unit);
        double GetMinContinualStartSpeed(string unit);
        void SetContinualAcceleration(double value, string unit);
        void SetContinualSpeed(double value, string unit);
        void SetContinualStartSpeed(double value, string unit);
        string GetContinualAccelerationUnit(int index);
        int GetContinualStartSpeedUnitCount();
    }

    public interface IMTBAxis : IMTBContinual
    {
        MTBOnOff ClosedLoop { get; }
        MTBDirection CoordinateDirection { get; }
        bool HasHandwheelOnOff { get; }
        bool HasLoadWork { get; }
        bool HasOnOff { get; }
        MTBLimits HasSWLimit { get; }
        MTBLimits IsOnSWLimit { get; }
        bool Calibrate(MTBCalibrationModes calMode, MTBCmdSetModes cmdMode);
        bool Calibrate(MTBCalibrationModes calMode, MTBCmdSetModes cmdMode, int timeout);
        bool EnableSWLimit(bool upper, bool enable);
        bool IsSWLimitEnabled(bool upper);
        double GetSWLimit(bool upper, string unit);
        void SetSWLimit(bool upper, double value, string unit);
        MTBOnOff GetHandwheelOnOff();
        void SetHandwheelOnOff(MTBOnOff onOff);
        MTBOnOff GetOnOff();
        void SetOnOff(MTBOnOff onOff);
        double GetMeasurementOrigin(string unit);
        double GetMeasurementPosition(string unit);
        void SetMeasurementOrigin(double value, string unit);
    }

    public interface IMTBFocus : IMTBAxis { }

    public interface IMTBServo : IMTBContinual, IMTBMove { }

    public interface IMTBLamp : IMTBContinual
    {
        MTBLampType LampType { get; }
        bool IsActive { get; }
        MTBLightPath LightPathLocation { get; }
        bool HasRemote { get; }
        bool HasOnOff { get; }
        bool Has3200K { get; }
        MTBOnOff Get3200K();
        MTBOnOff GetOnOff();
        MTBOnOff GetRemote();
        void SetRemote(MTBOnOff onOff);
        void Set3200K(MTBOnOff onOff, MTBCmdSetModes mode);
        void Set3200K(MTBOnOff onOff, MTBCmdSetModes mode, int timeout);
        void SetOnOff(MTBOnOff onOff, MTBCmdSetModes mode);
        void SetOnOff(MTBOnOff onOff, MTBCmdSetModes mode, int timeout);
        void SetPosition(double position, string unit, MTBCmdSetModes mode);
        void SetPosition(double position, string unit, MTBCmdSetModes mode, int timeout);
    }

    public interface IMTBEyepiece : IMTBComponent { }

    public interface IMTBObject : IMTBComponent { }

    public interface IMTBMicroscopeManager : IMTBComponent { }

    public interface IMTBContrastChangerProperties : IMTBComponent { }
}
