/*
 * Installs the bundled dashboards with BundledDashboards.EnsureInstalled into
 * BundledDashboards.DashTemplatesFolder, then checks them through VocoreDevices. The tests check
 * that each one is found, that three take the size of their screen, that an edit survives unless
 * the install is forced, and that a blocked folder gives false with a reason. The constructor and
 * Dispose both delete the four names, so each test starts without them and leaves none behind.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    /// <summary>Installs the bundled dashboards into the test folder's DashTemplates, and removes them after each test.</summary>
    public class BundledDashboardsTests : IDisposable
    {
        /// <summary>
        /// Each name is also the dashboard's folder under DashTemplatesFolder; the third test
        /// expects name + ".djson" inside that folder.
        /// </summary>
        private static readonly string[] Bundled =
        {
            "DNR Chrono Dashboard ValmeNia", "DNR Endurance Dashboard ValmeNia",
            "DNR Endurance Dashboard Wide ValmeNia", "DNR Race Control Dashboard ValmeNia",
        };

        private static string Folder(string name) => Path.Combine(BundledDashboards.DashTemplatesFolder, name);

        public BundledDashboardsTests() { Remove(); }

        public void Dispose() { Remove(); }

        private static void Remove()
        {
            foreach (string name in Bundled)
            {
                if (Directory.Exists(Folder(name))) Directory.Delete(Folder(name), true);
                // A plain file of that name is removed too, since the last test writes one; left
                // behind, it would block the next test's install.
                if (File.Exists(Folder(name))) File.Delete(Folder(name));
            }
        }

        [Fact]
        public void EnsureInstalled_PutsEveryBundledDashboardWhereTheScreensFindIt()
        {
            Assert.True(BundledDashboards.EnsureInstalled(false, out string error), error);

            Assert.All(Bundled, name => Assert.True(BundledDashboards.IsInstalled(name) && VocoreDevices.DashboardExists(name), name));
            Assert.Empty(Bundled.Except(VocoreDevices.InstalledDashboards()));
        }

        /// <summary>
        /// Only three of the four names are listed, so the Chrono dashboard's size is not checked
        /// here.
        /// </summary>
        [Theory]
        [InlineData("DNR Endurance Dashboard ValmeNia", 800, 480)]
        [InlineData("DNR Endurance Dashboard Wide ValmeNia", 1280, 400)]
        [InlineData("DNR Race Control Dashboard ValmeNia", 1920, 1080)]
        public void EnsureInstalled_GivesEachDashboardTheSizeOfItsScreen(string name, double width, double height)
        {
            BundledDashboards.EnsureInstalled(false, out _);

            Assert.Equal((width, height), VocoreDevices.DashboardSize(name));
        }

        [Fact]
        public void EnsureInstalled_LeavesAnInstalledDashboardAloneUnlessForced()
        {
            // Bundled[1] is "DNR Endurance Dashboard Wide ValmeNia"; the first install writes the
            // shipped .djson, which is read before it is edited.
            string name = Bundled[1];
            string djson = Path.Combine(Folder(name), name + ".djson");
            string userFile = Path.Combine(Folder(name), "notes.txt");
            BundledDashboards.EnsureInstalled(false, out _);
            string shipped = File.ReadAllText(djson);
            File.WriteAllText(djson, "edited");
            File.WriteAllText(userFile, "mine");

            // A second install without force must find the dashboard installed and keep the edited
            // text.
            BundledDashboards.EnsureInstalled(false, out _);
            Assert.Equal("edited", File.ReadAllText(djson));

            // A forced install must restore the shipped text and still keep notes.txt, a file the
            // install never wrote.
            Assert.True(BundledDashboards.EnsureInstalled(true, out string error), error);
            Assert.Equal(shipped, File.ReadAllText(djson));
            Assert.True(File.Exists(userFile));
        }

        [Fact]
        public void EnsureInstalled_GivesTheReasonWhenADashboardCannotBeWritten()
        {
            // A file where the dashboard's folder should be keeps the folder from being made.
            Directory.CreateDirectory(BundledDashboards.DashTemplatesFolder);
            File.WriteAllText(Folder(Bundled[0]), "");

            Assert.False(BundledDashboards.EnsureInstalled(false, out string error));
            Assert.False(string.IsNullOrEmpty(error));
            // The failed install must also leave the dashboard reported as not installed.
            Assert.False(BundledDashboards.IsInstalled(Bundled[0]));
        }
    }
}
