/*
 * Checks that login.Login accepts the admin account only with the right password and returns false
 * for a wrong one.
 */
using Xunit;
using BusMapProject.BUS.BusinessLogic;

namespace BusMapProject.Tests
{
    public class LoginTests : DemoDatabase
    {
        [Fact]
        public void AdminSignsInOnlyWithTheRightPassword()
        {
            Assert.True(new login().Login("admin", "busmap2012"));
            Assert.False(new login().Login("admin", "sai"));
        }
    }
}
