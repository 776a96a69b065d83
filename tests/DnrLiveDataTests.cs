/*
 * Drives DnrLiveData frame by frame and checks its lap references, fuel and energy averages, saved
 * all-time best and session resets. LiveDriver owns one GameData whose NewData it edits in place;
 * Drive steps track position, lap time and fuel by 1 % of a lap and calls Update after each step,
 * and Lap carries on to frame 100 to cross the line. Tests change a frame through the each
 * callback or by editing Data and Nd between calls. Two drivers sharing a folder is how the saved
 * best gets reloaded.
 */
using System;
using System.IO;
using GameReaderCommon;
using SimHub.Plugins;
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    /// <summary>Feeds DnrLiveData as SimHub does: a frame each 1 % of the lap, its laps kept in a folder of its own.</summary>
    internal sealed class LiveDriver : IDisposable
    {
        /// <summary>
        /// Folder handed to DnrLiveData for its laps; Dispose deletes it with everything inside.
        /// </summary>
        public readonly string Folder;
        public readonly PluginManager Pm = new PluginManager();
        public readonly DnrLiveData Live;
        public readonly GameData Data;
        public StatusDataBase Nd => Data.NewData;

        public LiveDriver(string folder = null, string car = "gt3", string game = "AC")
        {
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "vn-laps-" + Guid.NewGuid());
            Live = new DnrLiveData(Folder);
            Data = new GameData
            {
                GameRunning = true, GameName = game, SessionId = "1",
                NewData = new StatusDataBase { TrackIdWithConfig = "spa", CarId = car, SessionTypeName = "Race", Fuel = 60, SpeedKmh = 180 }
            };
        }

        /// <summary>Frames from..to (in % of a lap of that many seconds, burning that fuel); 100 crosses the line.</summary>
        public void Drive(double seconds, double fuel = 2.5, int from = 0, int to = 99, Action<int> each = null)
        {
            // Fuel falls linearly from the level at the first frame: with 60 and 2.5, frame 50
            // sets 58.75 and frame 100 sets 57.5, which is where the next Drive starts.
            double start = Nd.Fuel;
            for (int i = from; i <= to; i++)
            {
                // Frame 100 is the line: position and lap time go back to 0, CompletedLaps rises
                // by one and LastLapTime takes the lap's seconds.
                bool line = i == 100;
                Nd.TrackPositionPercent = line ? 0 : i / 100.0;
                Nd.CurrentLapTime = TimeSpan.FromSeconds(line ? 0 : seconds * i / 100);
                Nd.Fuel = start - fuel * i / 100;
                if (line) { Nd.CompletedLaps++; Nd.LastLapTime = TimeSpan.FromSeconds(seconds); }
                // The callback runs before Update, so whatever it sets is part of that frame.
                each?.Invoke(i);
                Live.Update(Pm, Data);
            }
        }

        public void Lap(double seconds, double fuel = 2.5, int from = 0, Action<int> each = null) => Drive(seconds, fuel, from, 100, each);

        public void Dispose() { if (Directory.Exists(Folder)) Directory.Delete(Folder, true); }
    }

    public class DnrLiveDataTests
    {
        [Theory]
        [InlineData(true, false, 100, 2.5)]   // a pit lap: neither a reference nor in the averages
        [InlineData(false, true, 95, 2.45)]   // an invalid lap: the last-lap reference and the averages, not the best
        public void Pit_and_invalid_laps_stay_in_the_history_but_never_become_the_best(bool pit, bool invalid, double lastRef, double fuelAvg)
        {
            using (var d = new LiveDriver())
            {
                d.Lap(100, 2.5);
                // The flags are raised on frame 50 only. With pit the 95 s lap stays out of the
                // references and averages, so the last reference stays 100 and FuelAvg2 is 2.5
                // from lap one alone; with invalid it counts there, giving 95 and (2.5 + 2.4) / 2
                // = 2.45. Both laps stay in Last7Laps.
                d.Lap(95, 2.4, each: i =>
                {
                    d.Nd.IsInPitLane = pit && i == 50 ? 1 : 0;
                    d.Nd.LapInvalidated = invalid && i == 50;
                });
                Assert.Equal(lastRef, d.Live.LastRefLapTime.TotalSeconds, 6);
                Assert.Equal(100, d.Live.MyBestRefLapTime.TotalSeconds, 6);
                Assert.Equal(invalid, d.Live.WasLastLapInvalid);
                Assert.Equal(fuelAvg, d.Live.FuelAvg2, 6);
                Assert.Equal(2, d.Live.Last7Laps.Length);
            }
        }

        [Theory]
        [InlineData(9, true)]    // bins 90..990 recorded: 90.1 %
        [InlineData(10, false)]  // bins 100..990: 89.1 %
        public void A_lap_covering_under_90_percent_of_the_track_is_no_reference_but_still_counts_for_fuel(int firstFrame, bool reference)
        {
            using (var d = new LiveDriver())
            {
                // Seen at the line, then not again before firstFrame: the lap's fuel start is known.
                d.Drive(100, to: 0);
                // Either way the lap reaches the line with a known starting fuel, so it feeds the
                // fuel average; only whether it becomes the last-lap reference depends on the
                // first frame.
                d.Lap(100, from: firstFrame);
                Assert.Equal(reference, d.Live.LastAvailable);
                Assert.True(d.Live.FuelAvg2 > 0);
            }
        }

        [Fact]
        public void The_all_time_best_is_saved_when_it_improves_and_reloaded_for_the_same_car_and_track_only()
        {
            var first = new LiveDriver();
            first.Lap(100);
            first.Lap(105);
            // Same folder, another car: nothing saved applies, so there is no all-time delta.
            var other = new LiveDriver(first.Folder, car: "lmp2");
            other.Drive(99, to: 50);
            Assert.Null(other.Live.TVsAllTime);
            using (var same = new LiveDriver(first.Folder))
            {
                // A new DnrLiveData for the same car and track starts without a session best but
                // reloads the saved lap for TVsAllTime.
                same.Drive(99, to: 50);
                Assert.False(same.Live.MyBestAvailable);
                // 99 p − 100 p over the last ten frames (p = 0.41…0.50): against the 100 s lap, not the 105 s one.
                Assert.Equal(-0.455, (double)same.Live.TVsAllTime, 3);
            }
        }

        [Theory]
        [InlineData("session")]
        [InlineData("type")]
        [InlineData("restart")]
        public void A_new_session_or_a_restart_drops_the_session_laps_but_keeps_the_all_time_best(string change)
        {
            using (var d = new LiveDriver())
            {
                d.Lap(100);
                if (change == "session") d.Data.SessionId = "2";
                else if (change == "type") d.Nd.SessionTypeName = "Qualify";
                // The restart flag is up on the first frame of the new run only and is cleared
                // before the remaining frames.
                d.Nd.IsSessionRestart = change == "restart";
                d.Nd.CompletedLaps = 0;
                d.Drive(101, to: 0);
                d.Nd.IsSessionRestart = false;
                d.Drive(101, from: 1, to: 50);
                Assert.False(d.Live.LastAvailable);
                Assert.False(d.Live.MyBestAvailable);
                Assert.Empty(d.Live.Last7Laps);
                Assert.Equal(0, d.Live.FuelAvg2);
                // The saved best survives the reset, since the all-time delta is still computed.
                Assert.NotNull(d.Live.TVsAllTime);
            }
        }

        [Theory]
        [InlineData("LMU", "DataCorePlugin.GameRawData.PlayerNativeTelemetry.mVirtualEnergy", true, 0.05)]
        [InlineData("LMU", "GameRawData.PlayerNativeTelemetry.mVirtualEnergy", true, 0.05)]
        [InlineData("LMU", "DataCorePlugin.GameRawData.PlayerNativeTelemetry.mVirtualEnergy", false, 0)]
        [InlineData("AC", "DataCorePlugin.GameRawData.PlayerNativeTelemetry.mVirtualEnergy", true, 0)]
        public void LMU_virtual_energy_is_read_through_GetPropertyValue(string game, string property, bool number, double used)
        {
            using (var d = new LiveDriver(game: game))
            {
                // The energy falls by 0.05 over the lap (0.9 − 0.05·i/100), so NrgAvg2 is 0.05 and
                // the lap record stores it ×100 as 5. A string value or a game other than LMU
                // leaves both at 0, and the property is found with or without the DataCorePlugin
                // prefix.
                d.Lap(100, each: i => d.Pm.SetPropertyValue(property, number ? 0.9 - 0.05 * i / 100 : (object)"n/a"));
                Assert.Equal(used, d.Live.NrgAvg2, 6);
                Assert.Equal(used * 100, d.Live.Last7Laps[0].NRGConsumption, 6);
            }
        }
    }
}
