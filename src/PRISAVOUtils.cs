using System;

namespace PRISAVOUtils
{
    /// <summary>
    /// Return codes shared by the reader and every controller.
    /// </summary>
    public static class Settings
    {
        // A failed GetLampILTLSwitch "could collide with" switch position 0, and the Apbl
        // monitoring calls "always return 0 (zero)", so failure is 0.
        public const int RECODE_FAILURE = 0;

        public const int RECODE_SUCCEED = 1;

        public const int RECODE_WARNING = 2;
    }

    public static class PRISAVOUtil
    {
        /// <summary>
        /// The log every catch block writes to.
        /// </summary>
        public static void Print_Exception(Exception ex)
        {
            Console.WriteLine(ex);
        }
    }
}
