using Xunit;

// The reader and the stand-in's microscope are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelnoLix.Tests
{
    /// <summary>
    /// Opens the session as a program would and sets the unit properties the controllers read.
    /// </summary>
    public abstract class MicroscopeTests
    {
        protected const int Succeed = PRISAVOUtils.Settings.RECODE_SUCCEED;
        protected const int Failure = PRISAVOUtils.Settings.RECODE_FAILURE;
        protected const int Warning = PRISAVOUtils.Settings.RECODE_WARNING;

        protected readonly IMicroscope Mic = ZeissMicReader.GetInstance();
        protected readonly MicManager Manager = MicManager.GetInstance();

        protected MicroscopeTests()
        {
            Assert.Equal(Succeed, Mic.Open());
            Mic.MTBAxisUnit = "µm";
            Mic.MTBSpeedUnit = "µm/s";
            Mic.MTBUnit = "%";
        }
    }
}
