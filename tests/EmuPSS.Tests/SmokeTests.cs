using Xunit;

namespace EmuPSS.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void ListItemShowsItsText()
        {
            Assert.Equal("x", new ListItem("x", 1).ToString());
        }
    }
}
