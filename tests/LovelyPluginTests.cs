/*
 * Checks that LovelyPlugin.Required gives 2.0 for the Wide edition string and null for the plain
 * one, an unknown one or null, and that Installed is null when that plugin isn't loaded.
 */
using System;
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    public class LovelyPluginTests
    {
        [Theory]
        [InlineData("Lovely Dashboard Wide", "2.0")]
        [InlineData("Lovely Dashboard", null)]
        [InlineData("Some Other Dashboard", null)]
        [InlineData(null, null)]
        public void Required_GivesTheMinimumVersionOfEachEdition(string edition, string expected)
        {
            Assert.Equal(expected == null ? null : Version.Parse(expected), LovelyPlugin.Required(edition));
        }

        [Fact]
        public void Installed_IsNullWithoutTheLovelyPlugin()
        {
            Assert.Null(LovelyPlugin.Installed());
        }
    }
}
