/*
 * Checks AuthorizeNETProcessor's results against createTransactionController, whose static Approve
 * flag decides the gateway's answer: left false, the authorisation is declined, giving the
 * gateway's error text and an empty TransID; set true, an authorisation, its capture and a void
 * all succeed.
 */
using AuthorizeNet.Api.Controllers;
using Unattended;
using Xunit;

namespace SeltaTro.Tests
{
    public class AuthorizeNETProcessorTests
    {
        [Fact]
        public void DeclinedCardGivesTheGatewayError()
        {
            var processor = new AuthorizeNETProcessor { ApiLoginID = "login", ApiTransactionKey = "key" };

            Assert.False(processor.Authorize(12.50m, "4111111111111111", "1230"));
            Assert.Equal("2: This transaction has been declined.", processor.ErrorMessage);
            Assert.Equal(string.Empty, processor.TransID);
        }

        [Fact]
        public void ApprovedPreauthorisationCanBeCapturedAndVoided()
        {
            var processor = new AuthorizeNETProcessor { ApiLoginID = "login", ApiTransactionKey = "key" };
            // Approve is static and so shared with every other test; the finally below puts it
            // back to false, so later tests still see declines.
            createTransactionController.Approve = true;
            try
            {
                Assert.True(processor.Authorize(12.50m, "4111111111111111", "1230"));
                var preauth = processor.TransID;
                Assert.False(string.IsNullOrEmpty(preauth));
                Assert.Equal(string.Empty, processor.ErrorMessage);

                Assert.True(processor.Capture(12.50m, preauth));
                Assert.True(processor.Void(processor.TransID));
            }
            finally
            {
                createTransactionController.Approve = false;
            }
        }
    }
}
