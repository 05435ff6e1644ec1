/*
 * Checks Manager's answers to bad input by catching what each call prints: Logged reroutes
 * Console.Out around a single call, and each step asserts both the returned default and a word in
 * the captured text. The test first fixes a focus position of 1000 and objective 3, so later reads
 * can show that a refused call moved nothing.
 */
using System;
using System.IO;
using Xunit;

namespace SelnoLix.Tests
{
    /// <summary>
    /// A mistake ends in the method's default and a log line, never a throw.
    /// </summary>
    public class FailureTests : MicroscopeTests
    {
        /// <summary>
        /// Swaps Console.Out for a StringWriter around the call and returns what it collected. The
        /// finally restores the old writer even when an Assert inside the call throws, so a failing
        /// step does not leave later output captured.
        /// </summary>
        private static string Logged(Action call)
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                call();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }

        [Fact]
        public void MistakesEndInTheDefaultWithALogLine()
        {
            Manager.SetPosition(Mic, 1000, 0);
            Manager.ObjectiveSetPosition(Mic, 3, 0);

            // Unknown unit.
            Mic.MTBAxisUnit = "furlong";
            Assert.Contains("unknown unit", Logged(() => Assert.Equal(0, Manager.GetPosition(Mic))));
            // Reset straight away: the reads further down expect the focus position in µm.
            Mic.MTBAxisUnit = "µm";

            // Index out of range.
            Assert.Contains("Exception", Logged(() => Assert.Null(Manager.GetSpeedUnit(Mic, 2))));
            Assert.Contains("Exception", Logged(() => Assert.Null(Manager.ApblGetPositionUnit(Mic, -1))));

            // Target out of range: nothing moves.
            Assert.Contains("Exception", Logged(() => Assert.Equal(Failure, Manager.SetPosition(Mic, 20000, 0))));
            Assert.Equal(1000, Manager.GetPosition(Mic));
            // The objective changer's positions run from 1 to 6, so 9 is refused.
            Assert.Contains("Exception", Logged(() => Assert.Equal(Failure, Manager.ObjectiveSetPosition(Mic, 9, 0))));
            // 40000 does not fit in a short, the position type of IMTBChanger, so the conversion
            // fails with OverflowException and position 3 is kept.
            Assert.Contains("OverflowException", Logged(() => Assert.Equal(Failure, Manager.ObjectiveSetPosition(Mic, 40000, 0, 100))));
            Assert.Equal(3, Manager.ObjectiveAbsPosition(Mic));
            Assert.Contains("Exception", Logged(() => Assert.Equal(Failure, Manager.LampSetPosition(Mic, 101, 0))));

            // Value out of range.
            Assert.Contains("Exception", Logged(() => Assert.Equal(Failure, Manager.Move(Mic, 5000))));
            Assert.Equal(Failure, Manager.ZDriverIsBusy(Mic));
            // In percent, continual speed runs from 1 to 100, so 500 is refused.
            Mic.MTBSpeedUnit = "%";
            Assert.Contains("Exception", Logged(() => Assert.Equal(Failure, Manager.SetContinualSpeed(Mic, 500))));

            // Missing handler.
            Mic.deleMTBModules();
            try
            {
                Assert.Contains("NullReferenceException", Logged(() => Assert.Equal(0, Manager.GetPosition(Mic))));
                Assert.Contains("Exception", Logged(() => Assert.Equal(Failure, Manager.LampGetOnOff(Mic))));
                Assert.Contains("Exception", Logged(() => Assert.Equal(Failure, Manager.ApblLock(Mic))));
                Assert.Contains("Exception", Logged(() => Assert.Equal(Failure, Manager.GetLampILTLSwitch(Mic))));
            }
            finally
            {
                // Placed in finally so initMTBModules runs even when one of the asserts above
                // throws.
                Mic.initMTBModules();
            }
        }
    }
}
