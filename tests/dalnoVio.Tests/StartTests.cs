using System.Linq;
using AddinExpress.MSO;
using Xunit;

namespace dalnoVio.Tests
{
    public class StartTests : HostTest
    {
        public StartTests(Intranet intranet) : base(intranet)
        {
        }

        [Fact]
        public void WordShowsItsGroupsAndAsksForTheAddressFirst()
        {
            bool asked = false;
            Answer<SettingsDialog>(dialog => { asked = true; dialog.Close(); });

            Start("word");

            ADXRibbonTab tab = module.GetContainer().Components.OfType<ADXRibbonTab>().Single();
            Assert.Equal(new[] { "Dokument", "Einfügen", "Erweitert" }, tab.Controls.Where(g => (g.Ribbons & module.HostRibbons) != 0).Select(g => g.Caption));
            Assert.True(asked);
        }
    }
}
