// Stand-in for the vendor's MTB API (not the real one): the simulated components of the microscope
// in Microscope.cs. Every value read back comes from the state that the calls set.
using System;
using System.Collections.Generic;
using System.Threading;

namespace ZEISS.MTB.Api
{
    /// <summary>
    /// Lock and monitoring per client ID. A command of another client than the lock holder throws.
    /// </summary>
    internal class Component : IMTBBase
    {
        protected readonly Microscope scope;
        private readonly HashSet<string> monitors = new HashSet<string>();
        private string lockHolder;

        public Component(Microscope scope, string id, bool hasMonitoring)
        {
            this.scope = scope;
            ID = id;
            HasMonitoring = hasMonitoring;
        }

        public string ID { get; }

        public bool HasMonitoring { get; }

        public bool IsMonitoring { get { return monitors.Count > 0; } }

        public bool IsLocked { get { return lockHolder != null; } }

        public virtual bool IsBusy { get { return false; } }

        public bool IsLockedForClient(string clientID)
        {
            scope.CheckClient(clientID, true);
            return lockHolder == clientID;
        }

        public bool IsMonitoringForClient(string clientID)
        {
            scope.CheckClient(clientID, true);
            return monitors.Contains(clientID);
        }

        public bool Lock(string clientID)
        {
            scope.CheckClient(clientID, true);
            if (lockHolder != null && lockHolder != clientID)
            {
                return false;
            }
            lockHolder = clientID;
            return true;
        }

        public bool Unlock(string clientID)
        {
            scope.CheckClient(clientID, true);
            if (lockHolder != clientID)
            {
                return false;
            }
            lockHolder = null;
            return true;
        }

        public bool StartMonitoring(string clientID)
        {
            scope.CheckClient(clientID, true);
            if (!HasMonitoring)
            {
                return false;
            }
            monitors.Add(clientID);
            return true;
        }

        public bool StopMonitoring(string clientID)
        {
            scope.CheckClient(clientID, true);
            return monitors.Remove(clientID);
        }

        public bool WaitReady(int timeout)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
            while (IsBusy && DateTime.UtcNow < end)
            {
                Thread.Sleep(1);
            }
            return !IsBusy;
        }

        /// <summary>
        /// Drops what a client that logs out held.
        /// </summary>
        public void Release(string clientID)
        {
            monitors.Remove(clientID);
            if (lockHolder == clientID)
            {
                lockHolder = null;
            }
        }

        protected void Command(string clientID)
        {
            scope.CheckClient(clientID, true);
            if (lockHolder != null && lockHolder != clientID)
            {
                throw new InvalidOperationException(ID + " is locked by another client");
            }
        }
    }

    /// <summary>
    /// Condenser, eyepiece, microscope manager and object: present, with nothing to drive.
    /// </summary>
    internal class Part : Component, IMTBContrastChangerProperties, IMTBEyepiece, IMTBMicroscopeManager, IMTBObject
    {
        public Part(Microscope scope, string id) : base(scope, id, false) { }
    }

    /// <summary>
    /// A turret or switch with positions MinPosition to MaxPosition.
    /// </summary>
    internal class Changer : Component, IMTBObjectiveChanger, IMTBFilterChanger
    {
        public Changer(Microscope scope, string id, short min, short max) : base(scope, id, true)
        {
            MinPosition = min;
            MaxPosition = max;
            Position = min;
        }

        public short Position { get; private set; }

        public short MinPosition { get; }

        public short MaxPosition { get; }

        public bool SetPosition(short position, MTBCmdSetModes mode)
        {
            if (position < MinPosition || position > MaxPosition)
            {
                throw new ArgumentOutOfRangeException(nameof(position), ID + " has no position " + position);
            }
            Position = position;
            return true;
        }

        public bool SetPosition(short position, MTBCmdSetModes mode, int timeout)
        {
            return SetPosition(position, mode);
        }
    }

    /// <summary>
    /// Unit names with the number of base units that one of them holds.
    /// </summary>
    internal sealed class Units
    {
        private readonly string[] names;
        private readonly double[] sizes;

        public Units(string[] names, double[] sizes)
        {
            this.names = names;
            this.sizes = sizes;
        }

        public int Count { get { return names.Length; } }

        public string Name(int index)
        {
            return names[index];
        }

        public double ToBase(double value, string unit)
        {
            return value * Size(unit);
        }

        public double FromBase(double value, string unit)
        {
            return value / Size(unit);
        }

        private double Size(string unit)
        {
            int index = Array.IndexOf(names, unit);
            if (index < 0)
            {
                throw new ArgumentException("unknown unit: " + unit);
            }
            return sizes[index];
        }
    }

    /// <summary>
    /// A continual positioner over [min, max] in base units with a step width. A running motion
    /// (see Drive) is worked out from the time it started.
    /// </summary>
    internal class Positioner : Component, IMTBContinual
    {
        protected readonly Units units;
        protected readonly double min, max, step;
        private double position, speed, bound;
        private DateTime started;

        public Positioner(Microscope scope, string id, bool hasMonitoring, Units units, double min, double max, double step)
            : base(scope, id, hasMonitoring)
        {
            this.units = units;
            this.min = min;
            this.max = max;
            this.step = step;
            position = min;
        }

        /// <summary>
        /// The range a motion may reach; the focus narrows it to its enabled software limits.
        /// </summary>
        protected virtual double Low { get { return min; } }

        protected virtual double High { get { return max; } }

        protected double Current()
        {
            if (speed != 0)
            {
                double now = position + speed * (DateTime.UtcNow - started).TotalSeconds;
                if (speed > 0 ? now < bound : now > bound)
                {
                    return now;
                }
                position = bound;
                speed = 0;
            }
            return position;
        }

        /// <summary>
        /// Starts a motion at speed base units a second, up to the end of the range it heads to.
        /// </summary>
        protected void Start(double speed)
        {
            position = Current();
            this.speed = speed;
            started = DateTime.UtcNow;
            bound = speed > 0 ? Math.Max(High, position) : Math.Min(Low, position);
        }

        protected void GoTo(double target)
        {
            if (target < min || target > max)
            {
                throw new ArgumentOutOfRangeException(nameof(target), ID + ": " + target + " is outside " + min + " to " + max);
            }
            position = Math.Max(Low, Math.Min(High, target));
            speed = 0;
        }

        public override bool IsBusy
        {
            get
            {
                Current();
                return speed != 0;
            }
        }

        public virtual MTBLimits IsOnHWLimit
        {
            get
            {
                double now = Current();
                return now <= min ? MTBLimits.MTBLimits_lower : now >= max ? MTBLimits.MTBLimits_upper : MTBLimits.MTBLimits_none;
            }
        }

        public double AlignPosition(double position, string unit)
        {
            double aligned = min + Math.Round((units.ToBase(position, unit) - min) / step) * step;
            return units.FromBase(Math.Max(min, Math.Min(max, aligned)), unit);
        }

        public double GetMaxPosition(string unit)
        {
            return units.FromBase(max, unit);
        }

        public double GetMinPosition(string unit)
        {
            return units.FromBase(min, unit);
        }

        public double GetPosition(string unit)
        {
            return units.FromBase(Current(), unit);
        }

        public double GetTargetPosition(string unit)
        {
            return units.FromBase(IsBusy ? bound : position, unit);
        }

        public string GetPositionUnit(int index)
        {
            return units.Name(index);
        }

        public int GetPositionUnitCount()
        {
            return units.Count;
        }

        public double MaxDeviation(string unit)
        {
            return units.FromBase(step, unit);
        }

        public double StepWidth(string unit)
        {
            return units.FromBase(step, unit);
        }

        public double TypicalDeviation(string unit)
        {
            return units.FromBase(step / 2, unit);
        }

        public void SetPosition(string clientID, double position, string unit, MTBCmdSetModes mode)
        {
            Command(clientID);
            double target = units.ToBase(position, unit);
            GoTo(mode == MTBCmdSetModes.MTBCmdSetModes_Relative ? Current() + target : target);
        }

        public void SetPosition(string clientID, double position, string unit, MTBCmdSetModes mode, int timeout)
        {
            SetPosition(clientID, position, unit, mode);
        }
    }

    /// <summary>
    /// A positioner that also moves at a speed, from -maxSpeed (down) to maxSpeed (up).
    /// </summary>
    internal class Drive : Positioner, IMTBMove
    {
        private readonly Units speedUnits;
        private readonly double maxSpeed;

        public Drive(Microscope scope, string id, bool hasMonitoring, Units units, double min, double max, double step, Units speedUnits, double maxSpeed)
            : base(scope, id, hasMonitoring, units, min, max, step)
        {
            this.speedUnits = speedUnits;
            this.maxSpeed = maxSpeed;
        }

        public double GetMaxMoveSpeed(string unit)
        {
            return speedUnits.FromBase(maxSpeed, unit);
        }

        public double GetMinMoveSpeed(string unit)
        {
            return speedUnits.FromBase(-maxSpeed, unit);
        }

        public string GetSpeedUnit(int index)
        {
            return speedUnits.Name(index);
        }

        public int GetSpeedUnitCount()
        {
            return speedUnits.Count;
        }

        public bool Move(string clientID, double speed, string unit)
        {
            Command(clientID);
            double value = speedUnits.ToBase(speed, unit);
            if (Math.Abs(value) > maxSpeed)
            {
                throw new ArgumentOutOfRangeException(nameof(speed), ID + ": speed " + speed + " " + unit + " is out of range");
            }
            Start(value);
            return true;
        }

        public bool Stop(string clientID)
        {
            Command(clientID);
            Start(0);
            return true;
        }
    }

    /// <summary>
    /// The aperture / field stop servo; it has no monitoring.
    /// </summary>
    internal class FieldStop : Drive, IMTBServo
    {
        public FieldStop(Microscope scope)
            : base(scope, "MTBTLFieldStop", false, new Units(new[] { "µm", "mm" }, new[] { 1.0, 1000.0 }), 100, 25000, 10,
                   new Units(new[] { "µm/s", "mm/s" }, new[] { 1.0, 1000.0 }), 5000)
        {
        }
    }

    /// <summary>
    /// A value held within [Min, Max] in base units.
    /// </summary>
    internal sealed class Limited
    {
        public readonly double Min, Max;
        public double Value;

        public Limited(double value, double min, double max)
        {
            Value = value;
            Min = min;
            Max = max;
        }

        public void Set(double value)
        {
            if (value < Min || value > Max)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value + " is outside " + Min + " to " + Max);
            }
            Value = value;
        }
    }

    /// <summary>
    /// The focus drive: position in µm, move speed in µm/s, continual speed, start speed and
    /// acceleration in % of the drive's full value, and a software limit on each side.
    /// </summary>
    internal class Focus : Drive, IMTBFocus, IMTBContinualSpeed
    {
        private static readonly Units continualUnits = new Units(new[] { "%", "‰" }, new[] { 1.0, 0.1 });

        private readonly Limited speed = new Limited(50, 1, 100);
        private readonly Limited startSpeed = new Limited(10, 0, 50);
        private readonly Limited acceleration = new Limited(20, 5, 80);
        private readonly double[] swLimit = { 0, 10000 };
        private readonly bool[] swEnabled = { false, false };
        private double origin;
        private MTBOnOff handwheel = MTBOnOff.MTBOnOff_On;
        private MTBOnOff onOff = MTBOnOff.MTBOnOff_On;

        public Focus(Microscope scope)
            : base(scope, "MTBFocus", true, new Units(new[] { "µm", "mm" }, new[] { 1.0, 1000.0 }), 0, 10000, 0.1,
                   new Units(new[] { "µm/s", "mm/s" }, new[] { 1.0, 1000.0 }), 2000)
        {
        }

        protected override double Low { get { return swEnabled[0] ? Math.Max(min, swLimit[0]) : min; } }

        protected override double High { get { return swEnabled[1] ? Math.Min(max, swLimit[1]) : max; } }

        public MTBOnOff ClosedLoop { get { return MTBOnOff.MTBOnOff_On; } }

        public MTBDirection CoordinateDirection { get { return MTBDirection.MTBDirection_normal; } }

        public bool HasHandwheelOnOff { get { return true; } }

        public bool HasLoadWork { get { return false; } }

        public bool HasOnOff { get { return false; } }

        public MTBLimits HasSWLimit { get { return MTBLimits.MTBLimits_lower | MTBLimits.MTBLimits_upper; } }

        public MTBLimits IsOnSWLimit
        {
            get
            {
                double now = Current();
                return swEnabled[0] && now <= Low ? MTBLimits.MTBLimits_lower
                    : swEnabled[1] && now >= High ? MTBLimits.MTBLimits_upper : MTBLimits.MTBLimits_none;
            }
        }

        /// <summary>
        /// Drives to the reference, the lower end of the range.
        /// </summary>
        public bool Calibrate(MTBCalibrationModes calMode, MTBCmdSetModes cmdMode)
        {
            GoTo(Low);
            return true;
        }

        public bool Calibrate(MTBCalibrationModes calMode, MTBCmdSetModes cmdMode, int timeout)
        {
            return Calibrate(calMode, cmdMode);
        }

        public bool EnableSWLimit(bool upper, bool enable)
        {
            swEnabled[upper ? 1 : 0] = enable;
            return true;
        }

        public bool IsSWLimitEnabled(bool upper)
        {
            return swEnabled[upper ? 1 : 0];
        }

        public double GetSWLimit(bool upper, string unit)
        {
            return units.FromBase(swLimit[upper ? 1 : 0], unit);
        }

        public void SetSWLimit(bool upper, double value, string unit)
        {
            double limit = units.ToBase(value, unit);
            if (limit < min || limit > max)
            {
                throw new ArgumentOutOfRangeException(nameof(value), "software limit " + value + " " + unit + " is outside the range");
            }
            swLimit[upper ? 1 : 0] = limit;
        }

        public MTBOnOff GetHandwheelOnOff()
        {
            return handwheel;
        }

        public void SetHandwheelOnOff(MTBOnOff onOff)
        {
            handwheel = onOff;
        }

        public MTBOnOff GetOnOff()
        {
            return onOff;
        }

        public void SetOnOff(MTBOnOff onOff)
        {
            this.onOff = onOff;
        }

        public double GetMeasurementOrigin(string unit)
        {
            return units.FromBase(origin, unit);
        }

        public double GetMeasurementPosition(string unit)
        {
            return units.FromBase(Current() - origin, unit);
        }

        public void SetMeasurementOrigin(double value, string unit)
        {
            origin = units.ToBase(value, unit);
        }

        public bool HasContinualAcceleration { get { return true; } }

        public bool HasContinualStartSpeed { get { return true; } }

        public double GetContinualAcceleration(string unit) { return continualUnits.FromBase(acceleration.Value, unit); }

        public double GetContinualSpeed(string unit) { return continualUnits.FromBase(speed.Value, unit); }

        public double GetContinualStartSpeed(string unit) { return continualUnits.FromBase(startSpeed.Value, unit); }

        public double GetMaxContinualAcceleration(string unit) { return continualUnits.FromBase(acceleration.Max, unit); }

        public double GetMaxContinualSpeed(string unit) { return continualUnits.FromBase(speed.Max, unit); }

        public double GetMaxContinualStartSpeed(string unit) { return continualUnits.FromBase(startSpeed.Max, unit); }

        public double GetMinContinualAcceleration(string unit) { return continualUnits.FromBase(acceleration.Min, unit); }

        public double GetMinContinualSpeed(string unit) { return continualUnits.FromBase(speed.Min, unit); }

        public double GetMinContinualStartSpeed(string unit) { return continualUnits.FromBase(startSpeed.Min, unit); }

        public void SetContinualAcceleration(double value, string unit) { acceleration.Set(continualUnits.ToBase(value, unit)); }

        public void SetContinualSpeed(double value, string unit) { speed.Set(continualUnits.ToBase(value, unit)); }

        public void SetContinualStartSpeed(double value, string unit) { startSpeed.Set(continualUnits.ToBase(value, unit)); }

        public string GetContinualAccelerationUnit(int index) { return continualUnits.Name(index); }

        public int GetContinualStartSpeedUnitCount() { return continualUnits.Count; }
    }

    /// <summary>
    /// The transmitted-light halogen lamp; its intensity is a positioner in % or V.
    /// </summary>
    internal class Lamp : Positioner, IMTBLamp
    {
        private MTBOnOff onOff = MTBOnOff.MTBOnOff_Off;
        private MTBOnOff k3200 = MTBOnOff.MTBOnOff_Off;
        private MTBOnOff remote = MTBOnOff.MTBOnOff_On;

        public Lamp(Microscope scope)
            : base(scope, "MTBTLHalogenLamp", true, new Units(new[] { "%", "V" }, new[] { 1.0, 100 / 12.0 }), 0, 100, 0.1)
        {
        }

        public MTBLampType LampType { get { return MTBLampType.MTBLampType_Halogen; } }

        public bool IsActive { get { return onOff == MTBOnOff.MTBOnOff_On; } }

        public MTBLightPath LightPathLocation { get { return MTBLightPath.MTBLightPath_TL; } }

        public bool HasRemote { get { return true; } }

        public bool HasOnOff { get { return true; } }

        public bool Has3200K { get { return true; } }

        public MTBOnOff Get3200K() { return k3200; }

        public MTBOnOff GetOnOff() { return onOff; }

        public MTBOnOff GetRemote() { return remote; }

        public void SetRemote(MTBOnOff onOff) { remote = onOff; }

        public void Set3200K(MTBOnOff onOff, MTBCmdSetModes mode) { k3200 = onOff; }

        public void Set3200K(MTBOnOff onOff, MTBCmdSetModes mode, int timeout) { k3200 = onOff; }

        public void SetOnOff(MTBOnOff onOff, MTBCmdSetModes mode) { this.onOff = onOff; }

        public void SetOnOff(MTBOnOff onOff, MTBCmdSetModes mode, int timeout) { this.onOff = onOff; }

        public override MTBLimits IsOnHWLimit
        {
            get { return base.IsOnHWLimit == MTBLimits.MTBLimits_none ? MTBLimits.MTBLimits_None : MTBLimits.MTBLimits_Hard; }
        }

        /// <summary>
        /// The lamp's mode selects a component, so the position is always absolute.
        /// </summary>
        public void SetPosition(double position, string unit, MTBCmdSetModes mode)
        {
            GoTo(units.ToBase(position, unit));
        }

        public void SetPosition(double position, string unit, MTBCmdSetModes mode, int timeout)
        {
            GoTo(units.ToBase(position, unit));
        }
    }
}
