/*
 * Declares settable idle-screen options: screen and car-type selectors, a custom image with its
 * size, and the driver's name, number and flag, each with a matching show toggle.
 */
namespace ValmeNia.Plugin
{
    public interface IDnrIdleSettings
    {
        int IdleScreen { get; set; }
        int IdleCarType { get; set; }
        bool Animated { get; set; }
        string CustomImagePath { get; set; }
        int CustomImageSize { get; set; }
        string DriverName { get; set; }
        string DriverNumber { get; set; }
        bool ShowDriverName { get; set; }
        bool ShowDriverNumber { get; set; }
        int DriverFlag { get; set; }
        bool ShowDriverFlag { get; set; }
        DnrIdleStyle Idle { get; set; }

        /// <summary>
        /// Returns nothing, so any adjustment it makes must change the instance's own properties.
        /// </summary>
        void Normalize();
    }
}
