/*
 * Checks DnrRaceControlColumns.Layout, which gives each known column the left x of its slot or −1,
 * placing enabled columns leftwards from the right edge with a gap between them, and returns the
 * same result for the same array instance.
 */
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    public class DnrRaceControlColumnsTests
    {
        [Fact]
        public void Layout_packs_enabled_columns_leftwards_from_the_right_edge()
        {
            var left = DnrRaceControlColumns.Layout(DnrRaceControlColumns.StandardWidth, new[] { "Delta", "Gap", "Last" });
            Assert.Equal(737, left["Delta"]);
            Assert.Equal(737 - 10 - 48, left["Gap"]);
            Assert.Equal(737 - 10 - 48 - 10 - 92, left["Last"]);
            Assert.Equal(-1, left["Lap"]);
        }

        [Fact]
        public void A_column_that_does_not_fit_gets_minus_one_and_a_narrower_one_further_left_still_fits()
        {
            // The class's column order holds, not the array's: Delta is placed first at 47 though
            // listed last, Lap doesn't fit and gets −1, and the narrower Tyres still fits at 19.
            var left = DnrRaceControlColumns.Layout(100, new[] { "Tyres", "Lap", "Delta" });
            Assert.Equal((47, -1, 19), (left["Delta"], left["Lap"], left["Tyres"]));
        }

        [Fact]
        public void Layout_recomputes_for_a_new_array_only()
        {
            var enabled = new[] { "Delta" };
            var first = DnrRaceControlColumns.Layout(DnrRaceControlColumns.ExtendedWidth, enabled);
            // The same array instance gives back the very same dictionary; only a new array brings
            // a fresh layout.
            Assert.Same(first, DnrRaceControlColumns.Layout(DnrRaceControlColumns.ExtendedWidth, enabled));
            var next = DnrRaceControlColumns.Layout(DnrRaceControlColumns.ExtendedWidth, new[] { "Gap" });
            Assert.Equal((-1, 1100 - 5 - 48), (next["Delta"], next["Gap"]));
        }
    }
}
