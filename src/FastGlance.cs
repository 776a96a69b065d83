using System;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// State for the fast-glance feature: whether the bound button is currently
    /// being held, and when it last came on.
    /// </summary>
    internal static class FastGlance
    {
        /// <summary>
        /// Volatile, so a poll on another thread sees the latest press or release.
        /// </summary>
        private static volatile bool held;
        /// <summary>
        /// MinValue keeps timed mode inactive until the first press.
        /// </summary>
        private static DateTime pressedAt = DateTime.MinValue;

        public static void Press()
        {
            held = true;
            pressedAt = DateTime.UtcNow;
        }

        public static void Release()
        {
            held = false;
        }

        /// <summary>
        /// Whether the alternate layout should be on right now, under the
        /// configured mode.
        /// </summary>
        public static bool IsActive(DnrEnduranceSettings s)
        {
            if (s.FastGlanceMode == 0)
                return held;
            // Active for FastGlanceDuration seconds after the last press, and a repeat press
            // restarts it. With a duration of 3, a press 1.2 s ago is active.
            return (DateTime.UtcNow - pressedAt).TotalSeconds < s.FastGlanceDuration;
        }
    }
}
