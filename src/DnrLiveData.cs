/*
 * Records one lap at a time as clock and speed values at 1000 evenly spaced track positions, and
 * turns those recordings into live time and speed deltas against the last lap, the session best
 * and a stored all-time best. Update is meant to run once per telemetry frame and works in a fixed
 * order: it handles any car, track or session change, then the stint, then a lap boundary, then
 * the finishing of a held lap, then recording, deltas and strategy. When a lap boundary is seen,
 * the finished recording is held until the game's last-lap time changes, or until two seconds
 * pass. FinishLap then adds it to the lap history and the consumption lists, and may promote it to
 * a reference lap. The all-time best is read from and written to one binary file per game, track
 * and car key, and survives session resets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameReaderCommon;
using SimHub.Plugins;

namespace ValmeNia.Plugin
{
    /// <summary>Records last / personal best / all-time best reference laps and computes live time and speed deltas against them.</summary>
    internal sealed class DnrLiveData
    {
        /// <summary>
        /// Also written as the header of each saved file, so LoadLap rejects any file saved with a
        /// different value; Interp hard-codes 999 as the last bin.
        /// </summary>
        private const int Bins            = 1000;   // track split into thousandths
        /// <summary>
        /// 0.90 of 1000 bins means at least 900 bins must hold a positive time before a finished
        /// lap can become a reference.
        /// </summary>
        private const double MinCoverage   = 0.90;  // min recorded share to save a lap
        /// <summary>
        /// Window sizes are counted in Update calls.
        /// </summary>
        private const int DeltaTSmoothing   = 10;
        /// <summary>
        /// Speed deltas average twice as many readings as time deltas.
        /// </summary>
        private const int DeltaVSmoothing   = 20;
        /// <summary>
        /// After this many seconds without a new last-lap time, the held lap is finished with its
        /// own recorded clock instead.
        /// </summary>
        private const double LastLapWaitSeconds = 2;

        /// <summary>
        /// Bin i holds the values at track fraction i/1000; a bin that was never written stays 0,
        /// which Complete treats as empty.
        /// </summary>
        private sealed class Lap
        {
            public float[] Time = new float[Bins];    // lap clock at each position
            public float[] Speed = new float[Bins];   // kph
            public double LapTime;
            public double TimeAt(double pct) { return Interp(Time, pct); }
            public double SpeedAt(double pct) { return Interp(Speed, pct); }
            private static double Interp(float[] a, double pct)
            {
                // Clamps to the bin range and blends linearly with the next bin, e.g. pct 0.5004
                // gives at 500.4 and returns a[500] + 0.4 * (a[501] - a[500]); at bin 999 both
                // indices are 999, so the value is flat.
                double at = System.Math.Max(0, System.Math.Min(999, pct * Bins));
                int i = (int)at, i2 = System.Math.Min(999, i + 1);
                return a[i] + (a[i2] - a[i]) * (at - i);
            }
        }

        /// <summary>
        /// Typed as object so that null means no reference or no sync, while a boxed double carries
        /// a smoothed delta.
        /// </summary>
        public object TVsLast; public object TVsMyBest; public object TVsAllTime;
        public object VVsLast; public object VVsMyBest;
        private Lap current = new Lap();                 // lap being recorded
        /// <summary>
        /// -1 means nothing has been recorded in the current lap yet; UpdateDeltas reports nothing
        /// while it stays -1.
        /// </summary>
        private int lastBin = -1;
        /// <summary>
        /// -1 means not yet synced to the game's lap count; the next frame only stores a baseline.
        /// </summary>
        private int completedLaps = -1;
        public bool WasLastLapInvalid;

        private readonly string storageFolder;
        private string carTrackKey;
        private string sessionKey;
        /// <summary>
        /// last is only set from laps that pass Complete; myBest additionally needs a valid lap;
        /// allTimeBest comes from disk per car/track key.
        /// </summary>
        private Lap last, myBest, allTimeBest;

        public bool LastAvailable { get { return last != null; } }

        public bool MyBestAvailable { get { return myBest != null; } }

        public TimeSpan LastRefLapTime { get { return TimeSpan.FromSeconds(last == null ? 0.0 : last.LapTime); } }

        public TimeSpan MyBestRefLapTime { get { return TimeSpan.FromSeconds(myBest == null ? 0.0 : myBest.LapTime); } }

        public bool CurrentLapInvalid { get { return lapInvalid; } }

        public TimeSpan EstimatedLapTime;
        public int RaceType;

        public double FuelAvg2, FuelAvg5, FuelAvg10, FuelAvg15;
        public double NrgAvg2, NrgAvg5, NrgAvg10, NrgAvg15;
        public double EstimatedFuelLapsRemaining, EstimatedNrgLapsRemaining;
        public double FuelNeededToFinish, NrgNeededToFinish;
        public double NrgFuelRatio;
        public TimeSpan TimeToFuelStarvation;
        public double EstimatedTotalLaps;
        public TimeSpan EstimatedTimeToFinish;
        public int StintLaps;
        public TimeSpan StintDuration;

        public sealed class LapRecord
        {
            public int LapNumber { get; set; }
            public TimeSpan LapTime { get; set; }
            public double FuelConsumption { get; set; }
            public double NRGConsumption { get; set; }
        }

        /// <summary>
        /// These three lists only receive laps that did not touch the pit and lasted over 10 s;
        /// they are cleared per session and averaged over their tail.
        /// </summary>
        private readonly List<double> fuelPerLap = new List<double>();
        private readonly List<double> nrgPerLap = new List<double>();
        private readonly List<double> cleanLapTimes = new List<double>();
        private DateTime stintStart = DateTime.MinValue;
        /// <summary>
        /// Starts true so the first frame outside the pit opens a stint.
        /// </summary>
        private bool wasInPit = true;
        /// <summary>
        /// Kept to at most 7 entries; Last7Laps is a fresh array copy of it after each addition.
        /// </summary>
        private readonly List<LapRecord> lapHistory = new List<LapRecord>();
        private int stintStartLaps;
        public LapRecord[] Last7Laps = new LapRecord[0];
        public string EstimatedLapTimeBasis = "None";
        public DnrLiveData(string storageFolder) { this.storageFolder = storageFolder; }

        /// <summary>Moving average over the last N readings.</summary>
        private sealed class Smoother
        {
            private readonly int size;
            private readonly Queue<double> values = new Queue<double>();
            private double sum;
            public Smoother(int size) { this.size = size; }

            /// <summary>
            /// Adds v, drops the oldest value once the queue exceeds size, and returns the mean,
            /// e.g. size 3 fed 1, 2, 3, 4 keeps 2, 3, 4 and returns 3.
            /// </summary>
            public double Push(double v)
            {
                values.Enqueue(v);
                sum += v;
                if (values.Count > size)
                    sum -= values.Dequeue();
                return sum / values.Count;
            }

            public void Clear() { values.Clear(); sum = 0; }
        }

        /// <summary>
        /// Used by Record to interpolate bins that a fast-moving frame skipped over.
        /// </summary>
        private double lastBinTime;   // clock at the previous recorded position
        private double lastBinSpeed;
        private readonly Smoother tVsLast = new Smoother(DeltaTSmoothing);
        private readonly Smoother tVsBest = new Smoother(DeltaTSmoothing);
        private readonly Smoother tVsAllTime = new Smoother(DeltaTSmoothing);
        private readonly Smoother vVsLast = new Smoother(DeltaVSmoothing);
        private readonly Smoother vVsBest = new Smoother(DeltaVSmoothing);
        /// <summary>
        /// Sticky for the whole lap: set by any pit frame or by a position jump in Record, and
        /// cleared only by StartLap.
        /// </summary>
        private bool lapTouchedPit;
        private bool lapInvalid;
        /// <summary>
        /// -1 means the start level is unknown, so that lap's consumption is reported as unknown.
        /// </summary>
        private double lapStartFuel = -1, lapStartNrg = -1;
        private Lap pendingLap;
        private bool pendingInvalid, pendingPit;
        private double pendingFuel, pendingNrg;
        private DateTime pendingSince;
        /// <summary>
        /// The game's last-lap time as seen at the previous boundary; a different positive value
        /// marks the new lap time as arrived.
        /// </summary>
        private TimeSpan lastLapTimeBefore;
        public void Update(PluginManager pm, GameData data)
        {
            var nd = data == null ? null : data.NewData;
            // Recorded laps and references are kept; only the live outputs and the smoothers are
            // cleared.
            if (data == null || !data.GameRunning || nd == null)
            {
                ClearDeltas();
                return;
            }

            // New car and track: reload the reference for this combination.
            string key = Sanitize(data.GameName + "_" + nd.TrackIdWithConfig + "_" + nd.CarId);
            // A new combination loads its stored best first, and ResetSession then drops the
            // per-session laps without touching allTimeBest.
            if (key != carTrackKey)
            {
                carTrackKey = key;
                allTimeBest = LoadLap(key);
                ResetSession();
            }

            string session = data.SessionId + "|" + nd.SessionTypeName;
            // A session change or restart clears the last and session-best laps, but the stored
            // all-time best stays.
            if (session != sessionKey || nd.IsSessionRestart)
            {
                sessionKey = session;
                ResetSession();
            }

            double fuel = nd.Fuel;
            // -1 unless the game reports virtual energy; later code treats a negative value as
            // unknown.
            double nrg = ReadVirtualEnergy(pm, data.GameName);
            bool inPit = nd.IsInPitLane == 1 || nd.IsInPit == 1;

            // Runs before the lap logic, so stint counters reflect this frame's pit state.
            UpdateStint(nd, inPit);

            if (inPit) lapTouchedPit = true;
            if (nd.LapInvalidated) lapInvalid = true;

            // On the first synced frame the current state is only stored as the baseline. No lap
            // is finished. Fuel and energy count from here only when the lap clock has not yet
            // run; a lap joined under way has an unknown start (-1).
            if (completedLaps < 0) { completedLaps = nd.CompletedLaps; lastLapTimeBefore = nd.LastLapTime; bool underway = nd.CurrentLapTime.TotalSeconds > 0; lapStartFuel = underway ? -1 : fuel; lapStartNrg = underway ? -1 : nrg; }
            else if (nd.CompletedLaps != completedLaps)
            {
                // Only a step of exactly one lap keeps the recording; a skipped or backward count
                // throws it away and just starts a new lap.
                bool consecutive = nd.CompletedLaps == completedLaps + 1;
                completedLaps = nd.CompletedLaps;
                if (consecutive)
                {
                    // LastLapTime lags the lap boundary by a frame or two. Hold the
                    // recording and take its value when it changes, falling back to
                    // the recorded time if it never arrives.
                    pendingLap = current;
                    // The flags are copied because StartLap below resets them for the new lap.
                    pendingInvalid = lapInvalid;
                    pendingPit = lapTouchedPit || inPit;
                    // Fuel used is the start level minus the level now, e.g. 50.0 - 47.2 = 2.8; it
                    // is -1 when the start level was unknown.
                    pendingFuel = lapStartFuel >= 0 ? lapStartFuel - fuel : -1;
                    pendingNrg = lapStartNrg >= 0 && nrg >= 0 ? lapStartNrg - nrg : -1;
                    pendingSince = DateTime.UtcNow;
                }
                // A lap that begins in the pit is already marked as pit-touched.
                StartLap(fuel, nrg, inPit);
            }

            if (pendingLap != null)
            {
                // The lap time counts as arrived only when it is positive and differs from the
                // value stored at the previous boundary.
                bool arrived = nd.LastLapTime.TotalSeconds > 0 && nd.LastLapTime != lastLapTimeBefore;
                if (arrived || (DateTime.UtcNow - pendingSince).TotalSeconds > LastLapWaitSeconds)
                {
                    // The fallback is the CurrentLapTime from the last frame recorded before the
                    // boundary.
                    double t = arrived ? nd.LastLapTime.TotalSeconds : pendingLap.LapTime;
                    // The baseline is updated so that the next lap's arrival can be told apart
                    // from this one.
                    lastLapTimeBefore = nd.LastLapTime;
                    FinishLap(pendingLap, t, pendingInvalid, pendingPit, pendingFuel, pendingNrg);
                    pendingLap = null;
                }
            }

            // Record runs after boundary handling so this frame goes into the new lap;
            // UpdateDeltas needs lastBin from it, and UpdateStrategy reads the EstimatedLapTime
            // that UpdateDeltas sets.
            Record(nd);
            UpdateDeltas(nd, inPit);
            UpdateStrategy(nd, fuel, nrg);
        }

        /// <summary>
        /// Keeps carTrackKey and allTimeBest; setting completedLaps to -1 makes the next frame
        /// resync its baseline.
        /// </summary>
        private void ResetSession()
        {
            last = null;
            myBest = null;
            pendingLap = null;
            completedLaps = -1;
            fuelPerLap.Clear();
            nrgPerLap.Clear();
            lapHistory.Clear();
            Last7Laps = new LapRecord[0];
            cleanLapTimes.Clear();
            stintStart = DateTime.MinValue;
            wasInPit = true;
            WasLastLapInvalid = false;
            // Fuel and energy at the start are unknown, so the first partial lap reports no
            // consumption.
            StartLap(-1, -1, false);
            ClearDeltas();
        }

        private void StartLap(double fuel, double nrg, bool inPit)
        {
            current = new Lap();
            lastBin = -1;
            lapTouchedPit = inPit;
            lapInvalid = false;
            lapStartFuel = fuel;
            lapStartNrg = nrg;
        }

        private void Record(StatusDataBase nd)
        {
            double pct = nd.TrackPositionPercent;
            double time = nd.CurrentLapTime.TotalSeconds;
            double kmh = nd.SpeedKmh;

            // Ignore garbage frames: out of range, or no lap time yet.
            if (pct < 0 || pct > 1 || time <= 0) return;
            // A lap already underway at session start would record as a clean
            // lap that starts halfway.
            if (time < 5 && pct > 0.5) return;

            // Takes the floor of pct * 1000 and caps it at the last bin, so pct 1.0 maps to bin
            // 999.
            int bin = Math.Min(Bins - 1, (int)(pct * Bins));
            if (lastBin >= 0)
            {
                // Don't record a backward or big forward skip (reset, teleport, etc.) as progress.
                if (bin < lastBin || bin - lastBin > 100)
                {
                    // The jump marks the lap as pit-touched, so FinishLap keeps it out of
                    // consumption averages and references.
                    lapTouchedPit = true;
                    return;
                }
                // Frames can arrive fast enough to skip a thousandth - interpolate
                // across the gap instead of leaving the bin's old value (which would
                // read an instant back in time).
                for (int b = lastBin + 1; b < bin; b++)
                {
                    // Spreads linearly across the gap, e.g. lastBin 10 and bin 13 fill bin 11 at f
                    // = 1/3 and bin 12 at f = 2/3 between the two frames.
                    double f = (double)(b - lastBin) / (bin - lastBin);
                    current.Time[b] = (float)(lastBinTime + (time - lastBinTime) * f);
                    current.Speed[b] = (float)(lastBinSpeed + (kmh - lastBinSpeed) * f);
                }
            }
            current.Time[bin] = (float)time;
            current.Speed[bin] = (float)kmh;
            // Holds the latest clock, which is what the pending-lap fallback uses.
            current.LapTime = time;
            lastBin = bin;
            lastBinTime = time;
            lastBinSpeed = kmh;
        }

        /// <summary>
        /// History takes any lap with a positive time; pit laps and laps of 10 s or less stop
        /// there; invalid laps still count for consumption and can become last, but never a best.
        /// </summary>
        private void FinishLap(Lap lap, double lapTime, bool invalid, bool pit, double fuelUsed, double nrgUsed)
        {
            WasLastLapInvalid = invalid;
            if (lapTime > 0)
            {
                // LapNumber is the completed-lap count at finish time; energy is stored times 100,
                // the same scale as NrgNeededToFinish.
                lapHistory.Add(new LapRecord { LapNumber = completedLaps, LapTime = TimeSpan.FromSeconds(lapTime), FuelConsumption = Math.Max(0, fuelUsed), NRGConsumption = Math.Max(0, nrgUsed) * 100 });
                if (lapHistory.Count > 7) lapHistory.RemoveAt(0);
                Last7Laps = lapHistory.ToArray();
            }
            if (pit || lapTime <= 10)
                return;

            if (fuelUsed > 0) fuelPerLap.Add(fuelUsed);
            if (nrgUsed > 0) nrgPerLap.Add(nrgUsed);
            cleanLapTimes.Add(lapTime);

            // Complete also fills the gaps in the lap, so a lap stored as a reference has no empty
            // bins past bin 0.
            if (!Complete(lap, lapTime))
                return;

            last = lap;
            if (invalid) return;

            if (myBest == null || lapTime < myBest.LapTime)
                myBest = lap;

            // The file is written only when the all-time best improves.
            if (allTimeBest == null || lapTime < allTimeBest.LapTime)
            {
                allTimeBest = lap;
                SaveLap(carTrackKey, lap);
            }
        }

        /// <summary>Fill gaps by interpolation. Returns false if coverage is too low.</summary>
        private bool Complete(Lap lap, double lapTime)
        {
            // A bin counts as covered when its time is positive.
            int covered = 0;
            for (int i = 0; i < Bins; i++)
                if (lap.Time[i] > 0) covered++;
            if ((double)covered / Bins < MinCoverage)
                return false;

            // Close the lap at the finish line so interpolation doesn't bias it early.
            lap.LapTime = lapTime;
            // Makes the last bin hold at least the full lap time, so a trailing gap interpolates
            // up to the finish time.
            lap.Time[Bins - 1] = Math.Max(lap.Time[Bins - 1], (float)lapTime);

            // Each run of empty bins is filled between the recorded bin before it and the next
            // recorded one, e.g. bin 400 at 30.0 s and bin 403 at 30.3 s give bins 401 and 402 the
            // times 30.1 and 30.2.
            for (int i = 1; i < Bins; i++)
            {
                if (lap.Time[i] > 0) continue;                 // recorded
                int start = i;
                while (i < Bins - 1 && lap.Time[i] <= 0) i++;
                double t0 = lap.Time[start - 1], s0 = lap.Speed[start - 1];
                double t1 = lap.Time[i] > 0 ? lap.Time[i] : lapTime;
                double s1 = lap.Time[i] > 0 ? lap.Speed[i] : s0;
                for (int k = start; k < i; k++)
                {
                    double f = (double)(k - start + 1) / (i - start + 1);
                    lap.Time[k] = (float)(t0 + (t1 - t0) * f);
                    lap.Speed[k] = (float)(s0 + (s1 - s0) * f);
                }
                // Steps back so that the loop's increment lands on the bin that ended the gap.
                i--;                                            // revisit this recorded bin
            }
            return true;
        }

        private void UpdateDeltas(StatusDataBase nd, bool inPit)
        {
            double pct = nd.TrackPositionPercent;
            double time = nd.CurrentLapTime.TotalSeconds;
            // Uses the same sync rules as Record, plus lastBin, so deltas only show while the
            // current lap is being recorded.
            if (lastBin < 0 || time <= 0 || pct < 0 || pct > 1 || (time < 5 && pct > 0.5))
            {
                ClearDeltas();   // out of sync with the car
                return;
            }

            double kmh = nd.SpeedKmh;

            // Current clock minus the reference clock at the same position: positive means behind,
            // e.g. 45.3 - 45.0 = +0.3 before smoothing.
            TVsLast = Delta(last, pct, time, tVsLast);
            TVsMyBest = Delta(myBest, pct, time, tVsBest);
            TVsAllTime = Delta(allTimeBest, pct, time, tVsAllTime);
            // Current speed minus the reference speed: positive means faster than the reference
            // here.
            VVsLast = last == null ? (object)null : vVsLast.Push(kmh - last.SpeedAt(pct));
            VVsMyBest = myBest == null ? (object)null : vVsBest.Push(kmh - myBest.SpeedAt(pct));

            // Predictor: your best lap if you have one, otherwise last.

            Lap reference = myBest ?? last;
            // When myBest is null, reference is last, so this picks TVsLast.
            object referenceDelta = reference == myBest ? TVsMyBest : TVsLast;
            if (reference != null && referenceDelta is double && !inPit)
            {
                // Reference lap time plus the current time delta, e.g. 90.0 + 0.4 gives 90.4 s,
                // never below zero; it is zero while in the pit.
                EstimatedLapTime = TimeSpan.FromSeconds(Math.Max(0, reference.LapTime + (double)referenceDelta));
                EstimatedLapTimeBasis = reference == myBest ? "MyBestLap" : "Last";
            }
            else
            {
                EstimatedLapTime = TimeSpan.Zero;
                EstimatedLapTimeBasis = "None";
            }
        }

        private static object Delta(Lap reference, double pct, double t, Smoother smoother)
        {
            if (reference == null) return null;
            return smoother.Push(t - reference.TimeAt(pct));
        }

        /// <summary>
        /// The smoothers are emptied as well, so readings from before a gap never mix with later
        /// ones.
        /// </summary>
        private void ClearDeltas()
        {
            TVsLast = TVsMyBest = TVsAllTime = VVsLast = VVsMyBest = null;
            tVsLast.Clear(); tVsBest.Clear(); tVsAllTime.Clear();
            vVsLast.Clear(); vVsBest.Clear();

            EstimatedLapTime = TimeSpan.Zero;
            EstimatedLapTimeBasis = "None";
        }

        /// <summary>
        /// Any pit frame zeroes the stint; the first frame outside the pit then restarts the clock
        /// and sets the lap-count baseline.
        /// </summary>
        private void UpdateStint(StatusDataBase nd, bool inPit)
        {
            if (inPit)
            {
                wasInPit = true;
                StintLaps = 0;
                StintDuration = TimeSpan.Zero;
                return;
            }
            if (wasInPit || stintStart == DateTime.MinValue)
            {
                wasInPit = false;
                stintStart = DateTime.UtcNow;
                stintStartLaps = nd.CompletedLaps;
            }
            StintLaps = Math.Max(0, nd.CompletedLaps - stintStartLaps);
            StintDuration = DateTime.UtcNow - stintStart;
        }

        private void UpdateStrategy(StatusDataBase nd, double fuel, double nrg)
        {
            // The two-lap averages need one lap; the other windows need a full window, so they
            // stay 0 until then.
            FuelAvg2 = Average(fuelPerLap, 2, 1);
            FuelAvg5 = Average(fuelPerLap, 5, 5);
            FuelAvg10 = Average(fuelPerLap, 10, 10);
            FuelAvg15 = Average(fuelPerLap, 15, 15);
            NrgAvg2 = Average(nrgPerLap, 2, 1);
            NrgAvg5 = Average(nrgPerLap, 5, 5);
            NrgAvg10 = Average(nrgPerLap, 10, 10);
            NrgAvg15 = Average(nrgPerLap, 15, 15);
            // Takes the longest window that has data, e.g. with 7 laps the 15- and 10-lap averages
            // are 0, so the 5-lap average is used.
            double fuelRate = FirstPositive(FuelAvg15, FuelAvg10, FuelAvg5, FuelAvg2);
            double nrgRate = FirstPositive(NrgAvg15, NrgAvg10, NrgAvg5, NrgAvg2);
            // Mean of up to the last five clean laps; with none yet, it falls back to the live
            // predicted lap time.
            double lapEstimate = Average(cleanLapTimes, 5, 1);
            if (lapEstimate <= 0 && EstimatedLapTime.TotalSeconds > 0)
                lapEstimate = EstimatedLapTime.TotalSeconds;

            double progress = Math.Max(0, Math.Min(1, nd.TrackPositionPercent));
            // Laps done plus the fraction of the current lap, e.g. 10 laps at 40% gives 10.4.
            double completed = nd.CompletedLaps + progress;
            double remainingLaps = 0;
            // A lap-limited race sets RaceType 2, a time-limited one sets 1, and one with neither
            // sets 0.
            if (nd.TotalLaps > 0)
            {
                RaceType = 2;
                remainingLaps = Math.Max(0, nd.TotalLaps - completed);
                EstimatedTotalLaps = nd.TotalLaps;
                EstimatedTimeToFinish = lapEstimate > 0 ? TimeSpan.FromSeconds(remainingLaps * lapEstimate) : TimeSpan.Zero;
            }
            else if (nd.SessionTimeLeft.TotalSeconds > 0)
            {
                RaceType = 1;
                if (lapEstimate > 0)
                {
                    // Rounds up the laps reachable in the time left, e.g. 10.4 done, 1200 s left
                    // and 100 s laps give ceil(22.4) = 23 total and 12.6 remaining.
                    EstimatedTotalLaps = Math.Ceiling(completed + nd.SessionTimeLeft.TotalSeconds / lapEstimate);
                    remainingLaps = Math.Max(0, EstimatedTotalLaps - completed);
                }
                else EstimatedTotalLaps = 0;
                EstimatedTimeToFinish = nd.SessionTimeLeft;
            }
            else
            {
                RaceType = 0;
                EstimatedTotalLaps = 0;
                EstimatedTimeToFinish = TimeSpan.Zero;
            }

            EstimatedFuelLapsRemaining = fuelRate > 0 ? fuel / fuelRate : 0;
            // Capped at 86000 s.
            TimeToFuelStarvation = fuelRate > 0 && lapEstimate > 0 ? TimeSpan.FromSeconds(Math.Min(86000, EstimatedFuelLapsRemaining * lapEstimate)) : TimeSpan.Zero;
            FuelNeededToFinish = fuelRate > 0 && remainingLaps > 0 ? Math.Max(0, remainingLaps * fuelRate - fuel) : 0;
            EstimatedNrgLapsRemaining = nrgRate > 0 && nrg >= 0 ? nrg / nrgRate : 0;
            // Scaled by 100 to match the energy values in the lap history.
            NrgNeededToFinish = nrgRate > 0 && remainingLaps > 0 && nrg >= 0 ? Math.Max(0, remainingLaps * nrgRate - nrg) * 100 : 0;
            // Fuel per lap divided by energy per lap on the times-100 scale.
            NrgFuelRatio = nrgRate > 0 && fuelRate > 0 ? fuelRate / (nrgRate * 100.0) : 0;
        }

        private static double Average(List<double> values, int n, int minCount)
        {
            // Returns 0 when fewer than minCount values exist; otherwise averages the last n, or
            // all of them if there are fewer.
            if (values.Count < minCount || values.Count == 0) return 0;
            return values.Skip(Math.Max(0, values.Count - n)).Average();
        }

        private static double FirstPositive(params double[] values)
        {
            foreach (double v in values) if (v > 0) return v;
            return 0;
        }

        /// <summary>
        /// Returns -1 for any game other than "LMU", for a missing property, or when conversion
        /// fails; it tries two property paths in order.
        /// </summary>
        private static double ReadVirtualEnergy(PluginManager pm, string game)
        {
            if (game != "LMU") return -1;
            try
            {
                object raw = pm.GetPropertyValue("DataCorePlugin.GameRawData.PlayerNativeTelemetry.mVirtualEnergy") ?? pm.GetPropertyValue("GameRawData.PlayerNativeTelemetry.mVirtualEnergy");
                return raw == null ? -1 : Convert.ToDouble(raw);
            }
            catch { return -1; }
        }

        /// <summary>
        /// Replaces every character not allowed in file names with '-', so the key can be used as a
        /// file name.
        /// </summary>
        private static string Sanitize(string s)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                s = s.Replace(c, '-');
            return s;
        }

        /// <summary>
        /// File layout: an int32 bin count, a double lap time, then 1000 pairs of single-precision
        /// values (time, speed). It returns null if the file is missing, has a different bin count,
        /// or cannot be read.
        /// </summary>
        private Lap LoadLap(string key)
        {
            try
            {
                string path = Path.Combine(storageFolder, key + ".bin");
                if (!File.Exists(path)) return null;
                using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
                {
                    if (r.ReadInt32() != Bins) return null;
                    Lap lap = new Lap { LapTime = r.ReadDouble() };
                    for (int i = 0; i < Bins; i++)
                    {
                        lap.Time[i] = r.ReadSingle();
                        lap.Speed[i] = r.ReadSingle();
                    }
                    return lap;
                }
            }
            catch { return null; }
        }

        private void SaveLap(string key, Lap lap)
        {
            try
            {
                Directory.CreateDirectory(storageFolder);
                // File.Create overwrites any earlier file for the key; a write error is dropped
                // and the in-memory best remains.
                using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(storageFolder, key + ".bin"))))
                {
                    w.Write(Bins);
                    w.Write(lap.LapTime);
                    for (int i = 0; i < Bins; i++)
                    {
                        w.Write(lap.Time[i]);
                        w.Write(lap.Speed[i]);
                    }
                }
            }
            catch { }
        }
    }
}
