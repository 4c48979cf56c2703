using System.Linq;
using MouseJ.Serializable;
using Xunit;

namespace MouseJ.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartsOnAnEmptyColonyWithTheNewMouselineButton()
        {
            Window window = TestUtil.NewWindow();
            Assert.Equal("colony1 - MouseJ", window.Text);
            Assert.Empty(window.Data.projects);
            Assert.Contains(window.State.NewProjButton, window.cageContainer.Panel2.Controls.Cast<object>());
            window.Dispose();
        }
    }
}
