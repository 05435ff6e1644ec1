/*
 * Checks the lifecycle of the single reader instance: the state the base constructor's Open
 * leaves, then Close with ReOpen, Logout with Login and Init, and Dispose followed by Open. Every
 * test's constructor calls Open on that same object and asserts success, so tests that close or
 * dispose it rely on the next constructor to restore it.
 */
using System.Linq;
using Xunit;

namespace SelnoLix.Tests
{
    public class SessionTests : MicroscopeTests
    {
        [Fact]
        public void OpenGivesAnOperableSessionWithItsComponents()
        {
            // After Open all five status flags hold, Accessibility is 1 and the session reports an
            // ID, type and version.
            Assert.True(Mic.IsValid && Mic.IsOpen && Mic.IsAvailable && Mic.IsLogin && Mic.IsInit);
            Assert.True(Mic.IsSucceed);
            Assert.Equal(1, Mic.Accessibility);
            Assert.NotNull(Mic.MicroscopeID);
            Assert.False(string.IsNullOrEmpty(Mic.MicroscopeType));
            Assert.False(string.IsNullOrEmpty(Mic.MicroscopeVersion));
            // Every listed ID resolves through Handler to a handler carrying that ID; an unknown
            // ID gives null.
            Assert.Equal(1, Mic.getDeviceCount());
            Assert.Equal(12, Mic.ComponentIDs().Length);
            Assert.All(Mic.ComponentIDs(), id => Assert.Equal(id, Mic.Handler(id).ID));
            Assert.Null(Mic.Handler("MTBNothing"));

            // Role properties share handler objects, so Assert.Same checks identity: focus also
            // serves as axis, move and speed handler, and the field stop as both Apbl and Lfbl.
            Assert.Equal("MTBFocus", Mic.FocusHandler.ID);
            Assert.Same(Mic.FocusHandler, Mic.AxisHandler);
            Assert.Same(Mic.FocusHandler, Mic.MoveHandler);
            Assert.Same(Mic.FocusHandler, Mic.SpeedHandler);
            Assert.Same(Mic.FocusHandler, Mic.MTBFocus);
            Assert.Equal("MTBRLTLSwitch", Mic.RLTLHandler.ID);
            Assert.Same(Mic.RLTLHandler, Mic.MTBRLTLSwitch);
            Assert.Equal("MTBObjectiveChanger", Mic.ObjectiveHandler.ID);
            Assert.Same(Mic.ObjectiveHandler, Mic.MTBObjectiveChanger);
            Assert.Equal("MTBTLHalogenLamp", Mic.LampHandler.ID);
            Assert.Same(Mic.LampHandler, Mic.MTBTLHalogenLamp);
            Assert.Equal("MTBTLFieldStop", Mic.ApblHandler.ID);
            Assert.Same(Mic.ApblHandler, Mic.LfblHandler);
            Assert.Same(Mic.ApblHandler, Mic.MTBTLFieldStop);
            Assert.Equal("MTBCondenserProperties", Mic.MTBCondenserProperties.ID);
            Assert.Equal("MTBEyePiece", Mic.MTBEyePiece.ID);
            Assert.Equal("MTBMicroscopeManager", Mic.MTBMicroscopeManager.ID);
            Assert.Equal("MTBObject", Mic.MTBObject.ID);
            Assert.Equal("MTBTLFilterChanger1", Mic.MTBTLFilterChanger1.ID);
            Assert.Equal("MTBTLFilterChanger2", Mic.MTBTLFilterChanger2.ID);
            Assert.Equal("MTBTLVirtualFilterChanger", Mic.MTBTLVirtualFilterChanger.ID);
        }

        [Fact]
        public void CloseLogsOutAndReOpenStartsANewSession()
        {
            // Kept to show that ReOpen issues a fresh ID.
            string first = Mic.MicroscopeID;

            Assert.Equal(Succeed, Mic.Close());
            Assert.False(Mic.IsLogin || Mic.IsOpen || Mic.IsSucceed);
            Assert.Null(Mic.MicroscopeID);
            // Closing resets Accessibility to -1, and manager calls such as ZDriverLock fail until
            // the session is reopened.
            Assert.Equal(-1, Mic.Accessibility);
            Assert.Equal(Failure, Manager.ZDriverLock(Mic));

            Assert.Equal(Succeed, Mic.ReOpen());
            Assert.True(Mic.IsLogin && Mic.IsOpen && Mic.IsSucceed);
            Assert.NotNull(Mic.MicroscopeID);
            Assert.NotEqual(first, Mic.MicroscopeID);
            Assert.Equal(Succeed, Manager.SetPosition(Mic, 1234, 0));
            Assert.Equal(1234, Manager.GetPosition(Mic));
        }

        [Fact]
        public void LogoutLoginInitAndDisposeLeaveASessionThatOpensAgain()
        {
            // Login alone does not restore IsInit, so Init is needed afterwards.
            Assert.Equal(Succeed, Mic.Logout());
            Assert.False(Mic.IsLogin || Mic.IsInit || Mic.IsSucceed);

            Assert.Equal(Succeed, Mic.Login());
            Assert.True(Mic.IsLogin);
            Assert.False(Mic.IsInit);
            Assert.Equal(Succeed, Mic.Init());
            Assert.True(Mic.IsInit && Mic.IsOpen);

            // Dispose drops the manager and validity, yet Open on the same instance still
            // succeeds.
            Mic.Dispose();
            Assert.False(Mic.hasManager || Mic.IsValid || Mic.IsOpen);
            Assert.Equal(Succeed, Mic.Open());
            Assert.True(Mic.IsOpen && Mic.IsSucceed);
        }
    }
}
