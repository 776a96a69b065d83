/*
 * Checks that DashChoiceSettings.Normalize keeps Main only at 0 or 1, sets any other value such as
 * −1 or 2 to 0, turns null Lovely and Other into empty strings and leaves UseOther as it was.
 */
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    public class DashChoiceSettingsTests
    {
        [Theory]
        [InlineData(-1, 0)]
        [InlineData(0, 0)]
        [InlineData(1, 1)]
        [InlineData(2, 0)]
        public void Normalize_KeepsMainOnDnrOrLovely(int main, int expected)
        {
            var settings = new DashChoiceSettings { Main = main, Lovely = null, Other = null, UseOther = true };

            settings.Normalize();

            Assert.Equal(expected, settings.Main);
            Assert.Equal("", settings.Lovely);
            Assert.Equal("", settings.Other);
            Assert.True(settings.UseOther);
        }
    }
}
