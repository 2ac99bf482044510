using System;
using Selneza.Asp.BL.Etc;
using Xunit;

namespace Selneza.Asp.Tests
{
    /// <summary>
    /// Calls CN2405BBL as the application's screens do, on the database named DB in testhost.dll.config.
    /// </summary>
    public class CN2405BBLTests
    {
        private readonly CN2405BBL oBL = new CN2405BBL();

        [Fact]
        public void Missing_procedure_throws_to_the_caller()
        {
            Assert.Throws<InvalidOperationException>(() => oBL.Get_CN2405B_INVOICE_T_SELECT("1000", "01"));
        }
    }
}
