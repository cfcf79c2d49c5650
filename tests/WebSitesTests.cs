/*
 * Checks WebSites against the MetaBase.xml in the test output folder: the constructor points
 * IIS_METABASE at that file before each test. The tests cover listing sites, name lookup and the
 * zero returned on error.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ExistingWebSites
{
    public class WebSitesTests
    {
        private readonly WebSites webSites = new WebSites();

        public WebSitesTests()
        {
            Environment.SetEnvironmentVariable("IIS_METABASE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MetaBase.xml"));
        }

        [Fact]
        public void ListSitesGivesEveryNamedSite()
        {
            Assert.Equal("Default Web Site~intranet~", webSites.ListSites());
        }

        [Fact]
        public void FindWebSiteNumberMatchesAnyCaseAndPadding()
        {
            // Upper case and trailing NUL characters still match the intranet site; a name with no
            // site gives 0.
            Assert.Equal(1547832, webSites.FindWebSiteNumber("INTRANET\0\0"));
            Assert.Equal(0, webSites.FindWebSiteNumber("extranet"));
        }

        [Fact]
        public void FindWebSiteNumberShowsErrorAndGivesZero()
        {
            // After 500 ms the tick stops itself and closes the first open form, so the blocking
            // call below can return.
            Timer timer = new Timer { Interval = 500 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Application.OpenForms[0].Close();
            };
            timer.Start();
            Assert.Equal(0, webSites.FindWebSiteNumber(null));
            // A disabled timer shows that the tick ran while the call was blocked.
            Assert.False(timer.Enabled);
        }
    }
}
