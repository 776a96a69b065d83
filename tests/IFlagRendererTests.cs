/*
 * Tests IFlagRenderer, which turns settings and a game state into 64 RGB ints for an 8 × 8 matrix,
 * stored row by row at index y·8 + x, and IFlagOutput, which installs and reports the matrix
 * profile in the serial dash plugin. Render takes the time in ms plus whether to orient and dim
 * the frame. The renderer keeps timing state between calls, so timing tests reuse one instance
 * while Idle builds a new one each call; Race skips the startup so its frames show the running
 * view or an effect.
 */
using System.Linq;
using SimHub.Plugins;
using SimHub.Plugins.DataPlugins.RGBMatrixDriver.Settings;
using SimHub.Plugins.OutputPlugins.Dash;
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    public class IFlagRendererTests
    {
        private static IFlagSettings Defaults() => IFlagSettings.Normalize(new IFlagSettings());

        private static IFlagState Running(string gear = "N", double rpm = 50) => new IFlagState { GameRunning = true, Gear = gear, RpmPercent = rpm };

        /// <summary>A running frame as the preview draws it: startup skipped, upright, full brightness.</summary>
        private static int[] Race(IFlagRenderer r, IFlagSettings s, IFlagState state, long ms)
        {
            // A start half the long range in the past puts any test time long after the startup
            // has ended.
            r.PlayStartup(long.MinValue / 2);
            return r.Render(s, state, ms, false, false);
        }

        /// <summary>An idle frame: it depends on the settings and the time only.</summary>
        private static int[] Idle(IFlagSettings s, long ms, bool oriented = false, bool dimmed = false) => new IFlagRenderer().Render(s, new IFlagState(), ms, oriented, dimmed);

        /// <summary>
        /// Counts non-black LEDs in a range; from 56 it covers the bottom row.
        /// </summary>
        private static int Lit(int[] f, int from = 0, int count = 64) => f.Skip(from).Take(count).Count(c => c != 0);

        // ---- One test a job ----
        [Fact]
        public void IdleAnimationMovesWithTime_OffStaysDark()
        {
            var s = Defaults();
            Assert.NotEqual(Idle(s, 1000), Idle(s, 1500));
            s.IdleMode = 0;
            Assert.Equal(0, Lit(Idle(s, 1000, true, true)));
        }

        [Fact]
        public void GearDrawnInGearColour_RpmBarGrowsWithRpm()
        {
            var s = Defaults();
            s.MainMode = 1;
            s.GearColorMode = 0;
            s.GearColor = "#00FF00";
            var r = new IFlagRenderer();
            int[] low = Race(r, s, Running("3", 70), 0), high = Race(r, s, Running("3", 95), 0);
            // The "3" of the 5x7 font, upright and centred on columns 1 to 5.
            Assert.Equal(new[] { ".#####..", "....#...", "...#....", "....#...", ".....#..", ".#...#..", "..###..." },
                Enumerable.Range(0, 7).Select(y => new string(low.Skip(y * 8).Take(8).Select(c => c != 0 ? '#' : '.').ToArray())));
            // The first 56 LEDs are rows 0 to 6, the glyph; GearColorMode 0 draws every lit one in
            // GearColor.
            Assert.All(low.Take(56).Where(c => c != 0), c => Assert.Equal(0x00FF00, c));
            // Row 7 is the rpm bar: at 70 % it lights at least one LED and fewer than at 95 %.
            Assert.InRange(Lit(low, 56), 1, Lit(high, 56) - 1);
        }

        [Fact]
        public void TriggeredEffectTakesMatrix_HigherInOrderWins()
        {
            var s = Defaults();
            s.Effect("Yellow").Style = s.Effect("Blue").Style = 0;
            var r = new IFlagRenderer();
            var state = new IFlagState { GameRunning = true, FlagYellow = true, FlagBlue = true };
            // With both flags up the Yellow effect fills the matrix under the default Order;
            // moving Blue to the front hands it the matrix, so earlier in Order wins.
            Assert.All(Race(r, s, state, 0), c => Assert.Equal(0xFFC800, c));
            s.Order.Remove("Blue");
            s.Order.Insert(0, "Blue");
            Assert.All(Race(r, s, state, 0), c => Assert.Equal(0x0050FF, c));
        }

        [Fact]
        public void TimedEffectEndsAfterItsDuration()
        {
            var s = Defaults();
            s.Effect("Green").Style = 0; // Duration 4 s
            var r = new IFlagRenderer();
            var state = new IFlagState { GameRunning = true, FlagGreen = true };
            // The effect's timer starts at the first frame it is seen, 1000 ms, so it lasts until
            // 1000 + 4000 = 5000: still shown at 4999, gone at 5000.
            Race(r, s, state, 1000);
            Assert.All(Race(r, s, state, 4999), c => Assert.Equal(0x00E040, c));
            Assert.DoesNotContain(0x00E040, Race(r, s, state, 5000));
        }

        [Fact]
        public void OrientationAndBrightnessOnlyOnTheOutput()
        {
            var s = Defaults();
            s.Rotation = 1;
            s.Brightness = 50;
            // Same time for both, so only the output's turn and its 0.5 scale from Brightness 50
            // differ. For output LED 0 (x 0, y 0) the source is preview[(7 − 0)·8 + 0] =
            // preview[56], the upright bottom-left LED.
            int[] preview = Idle(s, 1500), output = Idle(s, 1500, true, true);
            // A quarter turn clockwise: the output's (x, y) shows the upright (y, 7 - x).
            for (int i = 0; i < 64; i++) Assert.Equal(IFlagColor.Scale(preview[(7 - i % 8) * 8 + i / 8], 0.5), output[i]);
        }

        [Fact]
        public void InstalledProfileBecomesCurrent_StatusReportsIt()
        {
            var pm = new PluginManager();
            // Status is 0 without the serial dash plugin, 1 once it is there without the profile,
            // and 3 after InstallProfile, which returns null here, makes the profile current;
            // another current profile gives 2, as the last test shows.
            Assert.Equal(0, IFlagOutput.ProfileStatus(pm));
            var dash = new SerialDashPlugin();
            pm.AddPlugin(dash);
            Assert.Equal(1, IFlagOutput.ProfileStatus(pm));
            Assert.Null(IFlagOutput.InstallProfile(pm));
            Assert.Equal(IFlagOutput.ProfileId, dash.Settings.RGBMatrixDriver.Settings.CurrentProfile.ProfileId);
            Assert.Equal(3, IFlagOutput.ProfileStatus(pm));
        }

        [Fact]
        public void ProfileStringIsTheHexColoursCommaSeparated()
        {
            int[] frame = new int[64];
            frame[0] = 0xFF8000;
            frame[63] = 0x0000FF;
            // Each LED becomes #RRGGBB in upper-case hex, black included, joined by commas: 64
            // parts for 64 LEDs.
            string[] parts = IFlagRenderer.ToProfileString(frame).Split(',');
            Assert.Equal(64, parts.Length);
            Assert.Equal(new[] { "#FF8000", "#000000" }, parts.Take(2));
            Assert.Equal("#0000FF", parts[63]);
        }

        // ---- Rules ----
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        public void EveryIdleModeLightsAndMoves(int mode)
        {
            var s = Defaults();
            s.IdleMode = mode;
            Assert.True(Lit(Idle(s, 1000)) > 0);
            Assert.NotEqual(Idle(s, 1000), Idle(s, 1500));
        }

        [Theory]
        [InlineData("été", "ETE")]
        [InlineData("~", "?")]
        public void IdleTextDropsCaseAndAccents_UnknownCharacterDrawsQuestionMark(string text, string same)
        {
            var s = Defaults();
            s.IdleText = same;
            int[] expected = Idle(s, 900);
            s.IdleText = text;
            Assert.Equal(expected, Idle(s, 900));
            // A different letter must change the frame, so the equality above can't pass by
            // drawing nothing.
            s.IdleText = "W";
            Assert.NotEqual(expected, Idle(s, 900));
        }

        [Theory]
        [InlineData(0, 60, 0xFFFFFF)]   // GearColor
        [InlineData(1, 60, 0x00FF40)]   // RPM at RpmStart: Grad1
        [InlineData(1, 100, 0xFF0000)]  // RPM at the limiter: Grad3
        [InlineData(2, 80, 0x00FF40)]   // vertical: the top row is Grad1
        [InlineData(3, 80, 0x00FF40)]   // horizontal: the glyph's first column is Grad1
        public void GearColourFollowsGearColorMode(int mode, double rpm, int topLeftOfN)
        {
            var s = Defaults();
            s.GearColorMode = mode;
            // Index 1 is row 0, column 1, the N glyph's top-left LED; its colour shows which
            // GearColorMode rule applied.
            Assert.Equal(topLeftOfN, Race(new IFlagRenderer(), s, Running("N", rpm), 0)[1]);
        }

        [Theory]
        [InlineData(true, true, 80, true)]    // the car's redline
        [InlineData(true, false, 99, false)]
        [InlineData(false, false, 96, true)]  // ShiftPercent 96
        [InlineData(false, true, 95, false)]
        public void WholeMatrixFlashesAtTheRedline(bool useCar, bool carRedline, double rpm, bool flashes)
        {
            var s = Defaults();
            s.UseCarRedline = useCar;
            s.RedlineStyle = 1;
            var r = new IFlagRenderer();
            var state = new IFlagState { GameRunning = true, RpmPercent = rpm, Redline = carRedline };
            // With UseCarRedline the state's Redline flag decides and rpm is ignored; without it
            // rpm is compared to ShiftPercent, so 96 flashes and 95 doesn't. A flash fills every
            // LED with one colour at 0 ms and leaves all dark at 100 ms.
            Assert.Equal(flashes, Race(r, s, state, 0).All(c => c == 0x0060FF));
            Assert.Equal(flashes, Lit(Race(r, s, state, 100)) == 0); // RedlineSpeed 100 ms
        }

        [Theory]
        [InlineData(false, 0x0060FF)]
        [InlineData(true, 0x00FF00)]
        public void GearFlashesAtTheRedlineInRedlineColourUnlessKept(bool keep, int gear)
        {
            var s = Defaults();
            s.GearColorMode = 0;
            s.GearColor = "#00FF00";
            s.Background = true;
            s.RedlineKeepColors = keep;
            var r = new IFlagRenderer();
            var state = new IFlagState { GameRunning = true, Redline = true };
            // At 0 ms the frame holds just two colours, the gear and the Background fill; at 100
            // ms the gear is off and only the fill remains. RedlineKeepColors decides whether the
            // gear keeps GearColor or takes the redline colour.
            Assert.Equal(new[] { gear, 0x100A04 }, Race(r, s, state, 0).Distinct().OrderBy(c => c));
            Assert.All(Race(r, s, state, 100), c => Assert.Equal(0x100A04, c));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StartupPlaysWhenTheGameStartsRunning(bool enabled)
        {
            var s = Defaults();
            s.StartupAnimation = enabled;
            var r = new IFlagRenderer();
            int[] main = Race(new IFlagRenderer(), s, Running(), 5000);
            // A frame with the game not running comes first, so the next running frame is the
            // switch into running that starts the startup; at 1000 ms it differs from main only
            // when the startup is enabled, and by 5000 ms it matches main again.
            r.Render(s, new IFlagState(), 0, false, false);
            Assert.Equal(enabled, !main.SequenceEqual(r.Render(s, Running(), 1000, false, false)));
            Assert.Equal(main, r.Render(s, Running(), 5000, false, false));
        }

        [Fact]
        public void EffectChoiceSkipsDisabled_ShowsForced_RestartsTimerWhenItComesBack()
        {
            var s = Defaults();
            var r = new IFlagRenderer();
            s.Effect("Yellow").Style = s.Effect("Blue").Style = s.Effect("Green").Style = 0;
            s.Effect("Yellow").Enabled = false;
            // Yellow is disabled, so Blue is shown though Yellow would otherwise come first;
            // Forced shows Green with no flag up.
            Assert.All(Race(r, s, new IFlagState { GameRunning = true, FlagYellow = true, FlagBlue = true }, 0), c => Assert.Equal(0x0050FF, c));
            Assert.All(Race(r, s, new IFlagState { GameRunning = true, Forced = "Green" }, 0), c => Assert.Equal(0x00E040, c));
            var green = new IFlagState { GameRunning = true, FlagGreen = true };
            Race(r, s, green, 10000);
            Race(r, s, Running(), 20000);
            // Green was first seen at 10000 and lasts 4 s, so a timer left running would have
            // ended at 14000; it left at 20000 and shows again at 21000 because its timer
            // restarts.
            Assert.All(Race(r, s, green, 21000), c => Assert.Equal(0x00E040, c));
        }

        [Fact]
        public void TransparentEffectLeavesItsBlackLedsToTheMainView()
        {
            var s = Defaults();
            var r = new IFlagRenderer();
            int[] main = Race(r, s, Running(), 0);
            int[] f = Race(r, s, new IFlagState { GameRunning = true, Abs = true }, 0); // blinking frame, not opaque
            Assert.All(f.Take(8), c => Assert.Equal(0xFFD000, c));
            // The blinking frame's top row takes the Abs colour while row 1, columns 1 to 6,
            // matches the main view, so the effect's black LEDs let the main view through.
            Assert.Equal(main.Skip(9).Take(6), f.Skip(9).Take(6)); // inside the frame, row 1
        }

        [Theory]
        [InlineData(0, 64, 64)]  // solid
        [InlineData(1, 64, 0)]   // blinking
        [InlineData(2, 64, 0)]   // pulse
        [InlineData(3, 28, 28)]  // frame
        [InlineData(4, 28, 0)]   // blinking frame
        [InlineData(5, 32, 32)]  // stripes
        [InlineData(6, 32, 32)]  // checker
        [InlineData(7, 24, 24)]  // disc
        [InlineData(8, 29, 29)]  // the flag icon
        [InlineData(9, 29, 0)]   // blinking icon
        [InlineData(10, 8, 16)]  // wipe
        [InlineData(11, 32, 32)] // halves
        [InlineData(12, 64, 0)]  // strobe
        public void EffectStylesLightColour1AtTheStartAndAfterOneStep(int style, int atStart, int afterOneStep)
        {
            var s = Defaults();
            s.Effect("White").Style = style; // white on black, 500 ms steps
            var r = new IFlagRenderer();
            var state = new IFlagState { GameRunning = true, FlagWhite = true };
            // The effect first appears at 1000 ms, so that frame is its first step and 1500 ms its
            // second; the counts are LEDs in exactly 0xFFFFFF.
            Assert.Equal(atStart, Race(r, s, state, 1000).Count(c => c == 0xFFFFFF));
            Assert.Equal(afterOneStep, Race(r, s, state, 1500).Count(c => c == 0xFFFFFF));
        }

        [Theory]
        [InlineData(0, false, 0, 1)]
        [InlineData(1, false, 7, 15)]
        [InlineData(2, false, 63, 62)]
        [InlineData(3, false, 56, 48)]
        [InlineData(0, true, 7, 6)]
        [InlineData(1, true, 0, 8)]
        public void RotationTurnsClockwiseThenMirrors(int rotation, bool mirror, int topLeftTo, int nextTo)
        {
            var s = Defaults();
            s.IdleMode = 4; // the comet: at its first step, distinct colours at (0, 0) and (1, 0)
            s.Rotation = rotation;
            s.Mirror = mirror;
            int[] upright = Idle(s, 100), output = Idle(s, 100, true);
            // For rotation 1, upright (0, 0) lands at output 7 (x 7, y 0) and (1, 0) at 15 (x 7, y
            // 1), a quarter turn clockwise; mirroring applies after the turn, so rotation 1
            // mirrored sends them to 0 and 8.
            Assert.Equal(upright[0], output[topLeftTo]);
            Assert.Equal(upright[1], output[nextTo]);
        }

        [Theory]
        [InlineData(false, 0.6)]
        [InlineData(true, 0.2)]
        public void NightModeDimsToNightBrightness(bool night, double k)
        {
            var s = Defaults();
            s.NightMode = night; // Brightness 60, NightBrightness 20
            Assert.Equal(Idle(s, 1500).Select(c => IFlagColor.Scale(c, k)), Idle(s, 1500, false, true));
        }

        [Fact]
        public void ReinstallKeepsOneCopy_PerGameOff_AnotherCurrentProfileIsStatus2()
        {
            var pm = new PluginManager();
            var dash = new SerialDashPlugin();
            pm.AddPlugin(dash);
            MatrixSettings m = dash.Settings.RGBMatrixDriver.Settings;
            IFlagOutput.InstallProfile(pm);
            IFlagOutput.InstallProfile(pm);
            // A second install leaves one copy, and installing turns off per-game profiles and
            // MatrixClearOutOfGame.
            Assert.Single(m.Profiles);
            Assert.False(m.EnablePerGameProfile);
            Assert.False(dash.Settings.MatrixClearOutOfGame);
            m.CurrentProfile = new RGBMatrixProfile();
            Assert.Equal(2, IFlagOutput.ProfileStatus(pm));
        }
    }
}
