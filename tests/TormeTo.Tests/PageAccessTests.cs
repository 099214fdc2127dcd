using TormeTo.Enums;
using Xunit;

namespace TormeTo.Tests
{
    /// <summary>
    /// The access filter looks a request's action and controller up in the page list and, for a
    /// user with no saved access, lets the page's role default decide.
    /// </summary>
    public class PageAccessTests
    {
        [Fact]
        public void RequestedActionFindsItsPageAndRoleDefaults()
        {
            var page = Pages.GetPageByName("CompanyOverview", "FensaTix");

            Assert.Same(Pages.Dashboard, page);
            Assert.Same(page, Pages.GetPageByID(page.ID));
            Assert.True(page.AdminDefault && page.UserDefault);
            Assert.False(page.ResellerDefault);
        }

        [Fact]
        public void ActionOfAnotherControllerFindsNoPage()
        {
            Assert.Null(Pages.GetPageByName("CompanyOverview", "Account"));
            Assert.Same(Pages.Dashboard, Pages.GetPageByName("CompanyOverview"));
        }
    }
}
