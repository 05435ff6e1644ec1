/*
 * Runs one session against the microscope: the reader instance is opened, its unit strings are
 * set, and each setting then goes through the MicManager singleton, which takes the microscope as
 * its first argument, and is read back and printed.
 */
using System;
using SelnoLix;

// Opens the microscope, sets and reads back the focus, objective, lamp, RL/TL switch and aperture,
// then closes the session.
IMicroscope microscope = ZeissMicReader.GetInstance();
Console.WriteLine("Open: " + microscope.Open() + ", microscope " + microscope.MicroscopeType + " " + microscope.MicroscopeVersion);

// Set before any call through the manager, since controller calls such as ApblController's read
// these strings on every call to convert positions and speeds.
microscope.MTBAxisUnit = "µm";
microscope.MTBSpeedUnit = "µm/s";
microscope.MTBUnit = "%";

MicManager manager = MicManager.GetInstance();

manager.SetPosition(microscope, 2500, 0);
Console.WriteLine("Focus position: " + manager.GetPosition(microscope) + " " + microscope.MTBAxisUnit);

manager.ObjectiveSetPosition(microscope, 3, 0);
Console.WriteLine("Objective: " + manager.ObjectiveAbsPosition(microscope));

manager.LampSetOnOff(microscope, true, 0);
Console.WriteLine("Lamp on: " + manager.LampGetOnOff(microscope));

manager.LampSetPosition(microscope, 40, 0);
Console.WriteLine("Lamp intensity: " + manager.LampGetPosition(microscope) + " " + microscope.MTBUnit);

manager.SetLampILTLSwitch(microscope, true, 0);
Console.WriteLine("RL/TL switch: " + manager.GetLampILTLSwitch(microscope));

manager.ApblSetPosition(microscope, 1200, 0);
Console.WriteLine("Aperture: " + manager.ApblGetPosition(microscope) + " " + microscope.MTBAxisUnit);

Console.WriteLine("Close: " + microscope.Close());
