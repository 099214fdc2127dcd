using Xunit;

namespace LanguageResources.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void GeneratedKeyReadsItsTextFromTheResx()
        {
            Assert.Equal("C# Format", Language.Resources.Language.Others_InCSharpFormat);
        }

        [Fact]
        public void KeyTheWebAppReadsHasText()
        {
            Assert.Equal("Apply", Language.Resources.Language.Others_Apply);
        }
    }
}
