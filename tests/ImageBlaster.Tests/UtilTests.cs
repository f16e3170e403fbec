using DMBlaster.Misc;
using Xunit;

namespace ImageEditor.Tests
{
    public class UtilTests
    {
        [Fact]
        public void SpinPicksOneOptionOfEachGroup()
        {
            Assert.Matches("^(a|b) and (c|d)$", Util.Spin("{a|b} and {c|d}"));
            // The inner group goes first, then the group that held it.
            Assert.Matches("^x(a|b)y$", Util.Spin("{x{a|b}y}"));
            // Other markers hold for every group, and are taken as plain text.
            Assert.Matches("^(a|b) and (c|d)$", Util.Spin("%a/b~ and %c/d~", "%", "~", "/"));
            Assert.Matches("^(a|b)!$", Util.Spin("[a|b]!", "[", "]"));
        }

        [Fact]
        public void SpinRemovesAngleBracketsAndKeepsAnUnclosedBrace()
        {
            Assert.Equal("bhi/b", Util.Spin("<b>hi</b>"));
            Assert.Equal("{a|b x", Util.Spin("{a|b <x>"));
        }
    }
}
