/*
 * Reads published properties back by name from a PluginManager; they query their source on each
 * read, so tests drive frames or edit settings and then read without attaching again.
 */
using System;
using System.IO;
using System.Linq;
using SimHub.Plugins;
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    /// <summary>
    /// The jobs ValmeNiaPlugin.Init joins, run through the classes it hands them to and wired as it
    /// wires them (the plugin itself implements a WPF interface and does not load under Mono).
    /// </summary>
    public class PluginJobsTests
    {
        [Fact]
        public void The_live_data_is_published_under_DNR_Data_as_frames_arrive()
        {
            using (var d = new LiveDriver())
            {
                DnrChronoProperties.Attach(d.Pm, () => new DnrChronoSettings(), d.Live);
                DnrEnduranceProperties.AttachShared(d.Pm, d.Live);
                object P(string name) => d.Pm.GetPropertyValue("ValmeNiaPlugin.DNR.Data." + name);
                d.Nd.TotalLaps = 30;
                // Before any frame there is no lap to compare against, so the delta reads null.
                Assert.Null(P("Delta.T.VsLast"));

                d.Lap(100, 2.5);
                d.Lap(99, 2.4);
                // Two full laps, 100 s burning 2.5 and 99 s burning 2.4, then half a 101 s lap
                // burning 2.6 × 0.5 = 1.3.
                d.Drive(101, 2.6, to: 50);

                Assert.Equal(true, P("Delta.MyBestLapReferenceAvailable"));
                Assert.Equal(TimeSpan.FromSeconds(99), P("Delta.MyBestReferenceLapTime"));
                // 101 p − 99 p over the last ten frames (p = 0.41…0.50).
                Assert.Equal(0.91, (double)P("Delta.T.VsMyBestLap"), 3);
                // The estimate is the 99 s best plus the current delta of 0.91.
                Assert.Equal(99.91, ((TimeSpan)P("Delta.EstimatedLapTime")).TotalSeconds, 2);
                Assert.Equal("MyBestLap", P("Delta.EstimatedLapTimeBasis"));
                Assert.Equal(2.45, (double)P("FuelAvg2Laps"), 6);
                // Only two laps exist, so the five-lap average stays 0.
                Assert.Equal(0.0, P("FuelAvg5Laps"));
                double fuel = 60 - 2.5 - 2.4 - 1.3;
                // 60 − 2.5 − 2.4 − 1.3 = 53.8 left, at 2.45 a lap, is about 21.96 laps.
                Assert.Equal(fuel / 2.45, (double)P("EstimatedFuelLapsRemaining"), 6);
                Assert.Equal(2, P("CurrentRaceType"));
                // 30 laps minus the 2.5 covered leaves 27.5 × 2.45 = 67.375 to burn; less the 53.8
                // on board that gives 13.575.
                Assert.Equal((30 - 2.5) * 2.45 - fuel, (double)P("FuelNeededToFinish"), 6);
                Assert.Equal(2, P("StintLaps"));
                var laps = (DnrLiveData.LapRecord[])P("Last7LapsData");
                // Laps are numbered from 1 and listed oldest first.
                Assert.Equal(new[] { 1, 2 }, laps.Select(l => l.LapNumber));
                Assert.Equal(new[] { 100.0, 99.0 }, laps.Select(l => l.LapTime.TotalSeconds));
            }
        }

        [Fact]
        public void The_Endurance_settings_are_read_live_under_each_screen_prefix_beside_the_shared_values()
        {
            var pm = new PluginManager();
            var s = new ValmeNiaSettings();
            DnrEnduranceProperties.AttachShared(pm, new DnrLiveData(Path.GetTempPath()));
            DnrEnduranceProperties.Attach(pm, DnrEnduranceProperties.Dash8Prefix, () => s.DnrEndurance);
            // Each screen prefix gets its own getter; the DNR68 one reads s.DnrEndurance68 on
            // every query, so replacing that object below is still seen.
            DnrEnduranceProperties.Attach(pm, DnrEnduranceProperties.Dash68Prefix, () => s.DnrEndurance68);

            s.DnrEndurance.Theme = 2;
            s.DnrEndurance68 = new DnrEnduranceSettings { Theme = 3 };

            Assert.Equal(2, pm.GetPropertyValue("ValmeNiaPlugin.DNR8.Dash.RoadTheme"));
            Assert.Equal(3, pm.GetPropertyValue("ValmeNiaPlugin.DNR68.Dash.RoadTheme"));
            // SpotterDistance comes from AttachShared alone, under the DNR prefix with no screen
            // settings.
            Assert.Equal(5, pm.GetPropertyValue("ValmeNiaPlugin.DNR.SpotterDistance"));
        }

        [Fact]
        public void FastGlance_held_or_timed_is_read_through_QuickGlance()
        {
            var pm = new PluginManager();
            var s = new DnrEnduranceSettings { FastGlanceMode = 0 };
            DnrEnduranceProperties.Attach(pm, DnrEnduranceProperties.Dash8Prefix, () => s);
            // The action only calls FastGlance.Press and Release; QuickGlance combines that press
            // state with the settings' mode and duration on each read.
            pm.AddAction("FastGlance", typeof(ValmeNiaPlugin), (a, b) => FastGlance.Press(), (a, b) => FastGlance.Release());
            object Quick() => pm.GetPropertyValue("ValmeNiaPlugin.DNR8.Dash.QuickGlance");

            pm.TriggerAction("ValmeNiaPlugin.FastGlance");
            Assert.Equal(true, Quick());
            pm.ReleaseAction("ValmeNiaPlugin.FastGlance");
            Assert.Equal(false, Quick());    // held: off on release
            // Switching to mode 1 after the release still reads true because the press is within
            // FastGlanceDuration; a duration of 0 ends it at once.
            s.FastGlanceMode = 1;
            Assert.Equal(true, Quick());     // within FastGlanceDuration of the press
            s.FastGlanceDuration = 0;
            Assert.Equal(false, Quick());
        }
    }
}
