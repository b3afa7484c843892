// Stand-in for the Authorize.Net SDK: a payment gateway is not rebuilt; every transaction is declined
// unless a test's own call sets createTransactionController.Approve.
using System;
using System.Runtime.CompilerServices;
using System.Threading;

[assembly: InternalsVisibleTo("SeltaTro.Tests")]

namespace AuthorizeNet
{
    public class Environment
    {
        public static readonly Environment SANDBOX = new Environment();
        public static readonly Environment PRODUCTION = new Environment();

        private Environment() { }
    }
}

namespace AuthorizeNet.Api.Contracts.V1
{
    public class ANetApiRequest { }

    public class ANetApiResponse
    {
        public messagesType messages { get; set; }
    }

    public enum ItemChoiceType { transactionKey }

    public enum messageTypeEnum { Ok, Error }

    public enum transactionTypeEnum
    {
        authOnlyTransaction,
        authCaptureTransaction,
        priorAuthCaptureTransaction,
        refundTransaction,
        voidTransaction
    }

    public class merchantAuthenticationType
    {
        public string name { get; set; }
        public ItemChoiceType ItemElementName { get; set; }
        public object Item { get; set; }
    }

    public class creditCardType
    {
        public string cardNumber { get; set; }
        public string expirationDate { get; set; }
    }

    public class paymentType
    {
        public object Item { get; set; }
    }

    public class transactionRequestType
    {
        public string transactionType { get; set; }
        public decimal amount { get; set; }
        public paymentType payment { get; set; }
        public string refTransId { get; set; }
    }

    public class createTransactionRequest : ANetApiRequest
    {
        public transactionRequestType transactionRequest { get; set; }
    }

    public class messagesTypeMessage
    {
        public string code { get; set; }
        public string text { get; set; }
    }

    public class messagesType
    {
        public messageTypeEnum resultCode { get; set; }
        public messagesTypeMessage[] message { get; set; }
    }

    public class transactionResponseMessage
    {
        public string code { get; set; }
        public string description { get; set; }
    }

    public class transactionResponseError
    {
        public string errorCode { get; set; }
        public string errorText { get; set; }
    }

    public class transactionResponse
    {
        public string transId { get; set; }
        public string responseCode { get; set; }
        public string authCode { get; set; }
        public transactionResponseMessage[] messages { get; set; }
        public transactionResponseError[] errors { get; set; }
    }

    public class createTransactionResponse : ANetApiResponse
    {
        public transactionResponse transactionResponse { get; set; }
    }
}

namespace AuthorizeNet.Api.Controllers.Bases
{
    using AuthorizeNet.Api.Contracts.V1;

    public class ApiOperationBase<TQ, TS> where TQ : ANetApiRequest where TS : ANetApiResponse
    {
        public static AuthorizeNet.Environment RunEnvironment { get; set; }
        public static merchantAuthenticationType MerchantAuthentication { get; set; }
    }
}

namespace AuthorizeNet.Api.Controllers
{
    using AuthorizeNet.Api.Contracts.V1;

    public class createTransactionController
    {
        /// <summary>Only a test sets this; the gateway stand-in declines otherwise.</summary>
        internal static bool Approve { get; set; }

        private static int lastTransId;

        private createTransactionResponse response;

        /// <summary>
        /// The request is ignored here, so amount, card and transaction type never affect the
        /// result; the library's controller sends this request to the gateway.
        /// </summary>
        public createTransactionController(createTransactionRequest request)
        {
        }

        /// <summary>
        /// Execute makes no network call and ignores RunEnvironment and MerchantAuthentication,
        /// unlike the library. An approval takes the next value of a shared counter as transId, so
        /// the seventh gives transId 7 and authCode 000007.
        /// </summary>
        public void Execute()
        {
            if (!Approve)
            {
                response = new createTransactionResponse
                {
                    messages = new messagesType
                    {
                        resultCode = messageTypeEnum.Error,
                        message = new[] { new messagesTypeMessage { code = "E00027", text = "The transaction was unsuccessful." } }
                    },
                    transactionResponse = new transactionResponse
                    {
                        responseCode = "2",
                        errors = new[] { new transactionResponseError { errorCode = "2", errorText = "This transaction has been declined." } }
                    }
                };
                return;
            }

            var transId = Interlocked.Increment(ref lastTransId).ToString();
            response = new createTransactionResponse
            {
                messages = new messagesType
                {
                    resultCode = messageTypeEnum.Ok,
                    message = new[] { new messagesTypeMessage { code = "I00001", text = "Successful." } }
                },
                transactionResponse = new transactionResponse
                {
                    transId = transId,
                    responseCode = "1",
                    authCode = transId.PadLeft(6, '0'),
                    messages = new[] { new transactionResponseMessage { code = "1", description = "This transaction has been approved." } }
                }
            };
        }

        public createTransactionResponse GetApiResponse()
        {
            return response;
        }
    }
}
