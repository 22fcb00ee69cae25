using EasyLinkBusiness.Utilities;
using Xunit;

namespace EasyLinkBusiness.Tests
{
    // CRM-1 gives each new address or product of a member the next spreadsheet-style mnemonic after the last one;
    // JOB-5 strips the HTML of a note before it is stored.
    public class MemberMnemonicTests
    {
        [Theory]
        [InlineData(null, "A")]
        [InlineData("", "A")]
        [InlineData("A", "B")]
        [InlineData("Z", "AA")]
        [InlineData("az", "BA")]
        [InlineData("ZZ", "AAA")]
        public void NextMnemonicFollowsTheLastOne(string last, string next)
        {
            Assert.Equal(next, StringHelper.GetNextExcelStyleColumnName(last));
        }

        [Fact]
        public void NoteTextLosesItsMarkupAndScripts()
        {
            Assert.Equal("Leak under sink", StringHelper.StripHTML("<p>Leak <b>under</b> sink<script>alert(1)</script></p>"));
        }
    }
}
