/*
 * Starts the main window and checks that, with the licence reporting a demo, it shows the
 * looked-up title and keeps the Buy Now and Licence buttons visible.
 */
using System.Windows.Forms;
using Xunit;

namespace QualaTro.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowReportsTheDemoLicence()
        {
            Ui.Run(ui =>
            {
                Dashboard dashboard = ui.Start();
                Assert.Equal(ResourceStrings.LookupString(397101767), dashboard.Text);
                Assert.True(Ui.Get<ToolStripButton>(dashboard, "btnBuyNow").Visible);
                Assert.True(Ui.Get<ToolStripButton>(dashboard, "btnLicense").Visible);
            });
        }
    }
}
