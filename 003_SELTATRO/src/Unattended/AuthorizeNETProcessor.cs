/*
 * Wraps the Authorize.Net createTransaction API for card authorizations, captures of prior
 * authorizations, refunds, voids and one-step charges. Each public operation follows the same
 * sequence: it sets the SDK's static run environment and merchant credentials from Environment,
 * ApiLoginID and ApiTransactionKey, builds a transactionRequestType, runs a
 * createTransactionController, copies the first transaction message or first error into the result
 * properties, and returns a bool. The environment and credentials live on ApiOperationBase as
 * statics, so they are shared by every instance in the process and the most recent call to set
 * them wins. Callers read TransID, AuthCode, ErrorMessage and the other result properties after a
 * call, and a TransID is the kind of value the other methods take as TransactionID and send as
 * refTransId.
 */
using AuthorizeNet;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using System;
using System.Diagnostics;
using System.Linq;

namespace Unattended
{
    /// <summary>
    /// Holds credentials and environment in public settable properties, and the outcome of the
    /// latest operation in properties with protected setters, so only this class or a subclass
    /// writes the results.
    /// </summary>
    public class AuthorizeNETProcessor
    {
        /// <summary>
        /// Sent as the name of the merchantAuthenticationType on every request.
        /// </summary>
        public string ApiLoginID { get; set; }

        /// <summary>
        /// Sent as the Item of the merchant authentication, with ItemElementName marking that Item
        /// as a transaction key.
        /// </summary>
        public string ApiTransactionKey { get; set; }

        /// <summary>
        /// Holds "code: text" from the first gateway error or message on failure, while Refund and
        /// Void also fill it with the success message on success. Authorize, Capture, Refund and
        /// Void reset it to empty through Clear before they call the gateway.
        /// </summary>
        public string ErrorMessage { get; protected set; }

        /// <summary>
        /// Transaction-level response code, copied from transactionResponse only on success paths.
        /// </summary>
        public string ResponseCode { get; protected set; }

        /// <summary>
        /// Code of the first transaction message; Void decides its return value from it.
        /// </summary>
        public string MessageCode { get; protected set; }

        /// <summary>
        /// Authorization code from the transaction response, set only on success paths.
        /// </summary>
        public string AuthCode { get; protected set; }

        /// <summary>
        /// Text of the first transaction message, set only on success paths.
        /// </summary>
        public string Description { get; protected set; }

        /// <summary>
        /// Gateway transaction ID from the last successful request; Capture, Refund and Void expect
        /// this kind of ID as their TransactionID argument.
        /// </summary>
        public string TransID { get; protected set; }

        /// <summary>
        /// Picks the gateway endpoint; it defaults to the sandbox, so live traffic needs it set to
        /// production before any operation runs.
        /// </summary>
        public AuthorizeNet.Environment Environment { get; set; } = AuthorizeNet.Environment.SANDBOX;

        /// <summary>
        /// Sets all six result properties to empty strings rather than null, so callers can read
        /// them after a failed call without null checks.
        /// </summary>
        public void Clear()
        {
            ErrorMessage = string.Empty;
            TransID = string.Empty;
            ResponseCode = string.Empty;
            MessageCode = string.Empty;
            Description = string.Empty;
            AuthCode = string.Empty;
        }


        /// <summary>
        /// Places an authorization-only hold for amount on the card without capturing funds.
        /// Returns true only when the top-level result is Ok and the transaction response carries
        /// messages. number and expiration are passed through unchanged, so their format is
        /// whatever the gateway accepts.
        /// </summary>
        public bool Authorize(decimal amount, string number, string expiration)
        {
            Trace.WriteLine("Authorize Credit Card Sample");
            Clear();

            // These statics must be set before the controller is built and executed, and each
            // method sets them again instead of relying on an earlier call or another instance
            // having set them.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = Environment;

            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication =
              new merchantAuthenticationType()
              {
                  name = ApiLoginID,
                  ItemElementName = ItemChoiceType.transactionKey,
                  Item = ApiTransactionKey
              };

            // The card goes into paymentType.Item, the slot that carries the payment method of the
            // request.
            var creditCard = new creditCardType
            {
                cardNumber = number,
                expirationDate = expiration
            };

            var paymentType = new paymentType { Item = creditCard };

            //standard api call to retrieve response
            var transactionRequest = new transactionRequestType
            {
                transactionType = transactionTypeEnum.authOnlyTransaction.ToString(), // authorize
                amount = amount,
                payment = paymentType
            };

            // The transaction request is wrapped in a createTransactionRequest; the controller
            // adds the static merchant authentication when it runs.
            var request = new createTransactionRequest { transactionRequest = transactionRequest };

            // instantiate the contoller that will call the service
            var controller = new createTransactionController(request);
            // Execute sends the request, and GetApiResponse then yields the parsed response, which
            // the code below treats as possibly null.
            controller.Execute();

            // get the response from the service (errors contained if any)
            var response = controller.GetApiResponse();

            //validate response
            if (response != null)
            {
                // Ok means the API accepted the call, but the transaction itself may still be
                // declined, which shows up below as null messages on the transaction response.
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    // Only the first entry of messages is read, even when the gateway returns
                    // several.
                    if (response.transactionResponse.messages != null)
                    {
                        // The results are copied into the properties before they are traced, so
                        // callers see the same values that were logged.
                        TransID = response.transactionResponse.transId;
                        ResponseCode = response.transactionResponse.responseCode;
                        MessageCode = response.transactionResponse.messages[0].code;
                        Description = response.transactionResponse.messages[0].description;
                        AuthCode = response.transactionResponse.authCode;

                        Trace.WriteLine("Successfully created transaction with Transaction ID: " + TransID);
                        Trace.WriteLine("Response Code: " + ResponseCode);
                        Trace.WriteLine("Message Code: " + MessageCode);
                        Trace.WriteLine("Description: " + Description);
                        Trace.WriteLine("Success, Auth Code : " + AuthCode);

                        return true;
                    }
                    else
                    {
                        Trace.WriteLine("Failed Transaction.");

                        if (response.transactionResponse.errors != null)
                        {
                            // Example: errorCode "E1" with errorText "Declined" gives ErrorMessage
                            // "E1: Declined".
                            ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);
                            Trace.WriteLine("Error: " + ErrorMessage);

                        } else
                        {
                            // Reached when the transaction response carries neither messages nor
                            // errors.
                            ErrorMessage = "Null transaction";
                        }

                        return false;
                    }
                }
                else
                {
                    Trace.WriteLine("Failed Transaction.");
                    // On a non-Ok result transactionResponse may be absent, so it is checked
                    // before the code falls back to the top-level messages list.
                    if (response.transactionResponse != null && response.transactionResponse.errors != null)
                    {
                        ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);
                        Trace.WriteLine("Error: " + ErrorMessage);

                    }
                    else
                    {
                        // Top-level messages describe API-level failures, such as rejected
                        // credentials; only the first is used, in the same "code: text" form.
                        ErrorMessage = string.Format("{0}: {1}", response.messages.message[0].code, response.messages.message[0].text);
                        Trace.WriteLine("Error: " + ErrorMessage);
                    }
                    return false;
                }
            } else
            {
                // Only ErrorMessage is set on this path, and the other result properties stay
                // empty from Clear.
                ErrorMessage = "Empty response from server";
            }
            return false;
        }

        /// <summary>
        /// Captures funds held by an earlier authorization identified by TransactionID, with
        /// TransactionAmount as the amount to capture. No card data is sent, only refTransId.
        /// Response handling matches Authorize, except that a null response only writes a trace and
        /// leaves ErrorMessage empty.
        /// </summary>
        public bool Capture(decimal TransactionAmount, string TransactionID)
        {
            Trace.WriteLine("Capture Previously Authorized Amount");
            Clear();

            // Set on every call for the same reason as in Authorize, because another instance may
            // have changed these statics since.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = Environment;

            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication =
              new merchantAuthenticationType()
              {
                  name = ApiLoginID,
                  ItemElementName = ItemChoiceType.transactionKey,
                  Item = ApiTransactionKey
              };


            // priorAuthCaptureTransaction carries no payment element, so the gateway finds the
            // card through refTransId.
            var transactionRequest = new transactionRequestType
            {
                transactionType = transactionTypeEnum.priorAuthCaptureTransaction.ToString(), // capture prev authorized amt
                amount = TransactionAmount,
                refTransId = TransactionID
            };

            var request = new createTransactionRequest { transactionRequest = transactionRequest };

            // instantiate the contoller that will call the service
            var controller = new createTransactionController(request);
            controller.Execute();

            // get the response from the service (errors contained if any)
            var response = controller.GetApiResponse();

            //validate response
            if (response != null)
            {
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    // The result is read as in Authorize: Ok with transaction messages means
                    // success, and Ok without them means a decline.
                    if (response.transactionResponse.messages != null)
                    {
                        TransID = response.transactionResponse.transId;
                        ResponseCode = response.transactionResponse.responseCode;
                        MessageCode = response.transactionResponse.messages[0].code;
                        Description = response.transactionResponse.messages[0].description;
                        AuthCode = response.transactionResponse.authCode;

                        Trace.WriteLine("Successfully created transaction with Transaction ID: " + TransID);
                        Trace.WriteLine("Response Code: " + ResponseCode);
                        Trace.WriteLine("Message Code: " + MessageCode);
                        Trace.WriteLine("Description: " + Description);
                        Trace.WriteLine("Success, Auth Code : " + AuthCode);

                        return true;
                    }
                    else
                    {
                        Trace.WriteLine("Failed Transaction.");
                        if (response.transactionResponse.errors != null)
                        {
                            ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);
                            Trace.WriteLine("Error: " + ErrorMessage);

                        }
                        else
                        {
                            // Fallback text for a response that has neither messages nor errors.
                            ErrorMessage = "Null transaction";
                        }
                        return false;
                    }
                }
                else
                {
                    Trace.WriteLine("Failed Transaction.");
                    if (response.transactionResponse != null && response.transactionResponse.errors != null)
                    {
                        ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);
                        Trace.WriteLine("Error: " + ErrorMessage);

                    }
                    else
                    {
                        // Fallback to the API-level message when there is no transaction-level
                        // error.
                        ErrorMessage = string.Format("{0}: {1}", response.messages.message[0].code, response.messages.message[0].text);
                        Trace.WriteLine("Error: " + ErrorMessage);
                    }
                    return false;
                }
            }
            else
            {
                // ErrorMessage stays empty on this path, as Clear left it.
                Trace.WriteLine("Null Response.");
            }
            return false;
        }

        /// <summary>
        /// Returns a settled transaction's amount to the card by referencing the original
        /// TransactionID. CardNumber is that charge's card as stored with it (the CreditCard row's
        /// AccountNumber); only its last four digits are sent. On success ErrorMessage is also
        /// filled with the success code and description, so a non-empty ErrorMessage does not
        /// mean failure here.
        /// </summary>
        public bool Refund(decimal TransactionAmount, string TransactionID, string CardNumber)
        {

            Trace.WriteLine("Refund Transaction");
            Clear();

            // The environment and credentials are set here before the card data is built.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = Environment;

            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication =
              new merchantAuthenticationType()
              {
                  name = ApiLoginID,
                  ItemElementName = ItemChoiceType.transactionKey,
                  Item = ApiTransactionKey
              };

            // refTransId identifies the original charge; the gateway also checks the last four
            // digits of that charge's card. The expiry is masked.
            var creditCard = new creditCardType
            {
                cardNumber = CardNumber.Substring(CardNumber.Length - 4),
                expirationDate = "XXXX"
            };

            // The card passed here carries only the last four digits; for example a 16-digit
            // number ending 1234 is sent as "1234". A CardNumber shorter than four characters
            // makes the Substring above throw ArgumentOutOfRangeException before any request is
            // sent.
            var paymentType = new paymentType { Item = creditCard };

            //standard api call to retrieve response
            var transactionRequest = new transactionRequestType
            {
                transactionType = transactionTypeEnum.refundTransaction.ToString(), // refund
                payment = paymentType,
                amount = TransactionAmount,
                refTransId = TransactionID
            };

            // Wrapped in the same createTransactionRequest type that every operation here uses.
            var request = new createTransactionRequest { transactionRequest = transactionRequest };

            // instantiate the contoller that will call the service
            var controller = new createTransactionController(request);
            controller.Execute();

            // get the response from the service (errors contained if any)
            var response = controller.GetApiResponse();

            //validate response
            if (response != null)
            {
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    // On success all result properties are filled, and ErrorMessage also gets the
                    // success code and description.
                    if (response.transactionResponse.messages != null)
                    {
                        TransID = response.transactionResponse.transId;
                        ResponseCode = response.transactionResponse.responseCode;
                        MessageCode = response.transactionResponse.messages[0].code;
                        Description = response.transactionResponse.messages[0].description;
                        AuthCode = response.transactionResponse.authCode;

                        Trace.WriteLine("Successfully created transaction with Transaction ID: " + response.transactionResponse.transId);
                        Trace.WriteLine("Response Code: " + response.transactionResponse.responseCode);
                        Trace.WriteLine("Message Code: " + response.transactionResponse.messages[0].code);
                        Trace.WriteLine("Description: " + response.transactionResponse.messages[0].description);
                        Trace.WriteLine("Success, Auth Code : " + response.transactionResponse.authCode);

                        ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.messages[0].code, response.transactionResponse.messages[0].description);

                        return true;
                    }
                    else
                    {
                        Trace.WriteLine("Failed Transaction.");
                        // Unlike Authorize, no fallback text is set when errors is null, so
                        // ErrorMessage can stay empty on a failed refund, and control falls
                        // through to the final return false.
                        if (response.transactionResponse.errors != null)
                        {
                            Trace.WriteLine("Error Code: " + response.transactionResponse.errors[0].errorCode);
                            Trace.WriteLine("Error message: " + response.transactionResponse.errors[0].errorText);
                            ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);
                        }
                    }
                }
                else
                {
                    Trace.WriteLine("Failed Transaction.");
                    // Transaction-level errors take priority, and top-level messages are the
                    // fallback.
                    if (response.transactionResponse != null && response.transactionResponse.errors != null)
                    {
                        Trace.WriteLine("Error Code: " + response.transactionResponse.errors[0].errorCode);
                        Trace.WriteLine("Error message: " + response.transactionResponse.errors[0].errorText);
                        ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);

                    }
                    else
                    {
                        Trace.WriteLine("Error Code: " + response.messages.message[0].code);
                        Trace.WriteLine("Error message: " + response.messages.message[0].text);
                        ErrorMessage = string.Format("{0}: {1}", response.messages.message[0].code, response.messages.message[0].text);
                    }
                }
            }
            else
            {
                // ErrorMessage is left empty here.
                Trace.WriteLine("Null Response.");
            }

            // Every failure path ends here; only the success branch returns true.
            return false;
        }
        /// <summary>
        /// Cancels an earlier transaction using refTransId alone, with no amount and no card. An Ok
        /// result with transaction messages is not enough for success: the method returns true only
        /// when the first message code is "1" or "310", and any other code returns false with the
        /// result properties and ErrorMessage still filled.
        /// </summary>
        public bool Void(string TransactionID)
        {

            Trace.WriteLine("Void Transaction");
            Clear();

            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = Environment;

            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication =
              new merchantAuthenticationType()
              {
                  name = ApiLoginID,
                  ItemElementName = ItemChoiceType.transactionKey,
                  Item = ApiTransactionKey
              };

            //standard api call to retrieve response
            var transactionRequest = new transactionRequestType
            {
                transactionType = transactionTypeEnum.voidTransaction.ToString(), // void
                refTransId = TransactionID
            };

            var request = new createTransactionRequest { transactionRequest = transactionRequest };

            // instantiate the contoller that will call the service
            var controller = new createTransactionController(request);
            controller.Execute();

            // get the response from the service (errors contained if any)
            var response = controller.GetApiResponse();

            //validate response
            if (response != null)
            {
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    if (response.transactionResponse.messages != null)
                    {
                        TransID = response.transactionResponse.transId;
                        ResponseCode = response.transactionResponse.responseCode;
                        MessageCode = response.transactionResponse.messages[0].code;
                        Description = response.transactionResponse.messages[0].description;
                        AuthCode = response.transactionResponse.authCode;

                        Trace.WriteLine("Successfully created transaction with Transaction ID: " + response.transactionResponse.transId);
                        Trace.WriteLine("Response Code: " + response.transactionResponse.responseCode);
                        Trace.WriteLine("Message Code: " + response.transactionResponse.messages[0].code);
                        Trace.WriteLine("Description: " + response.transactionResponse.messages[0].description);
                        Trace.WriteLine("Success, Auth Code : " + response.transactionResponse.authCode);

                        ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.messages[0].code, response.transactionResponse.messages[0].description);

                        // Example: MessageCode "1" returns true, and MessageCode "2" returns false
                        // even though TransID and Description were filled.
                        return (MessageCode == "1" || MessageCode == "310");

                    }
                    else
                    {
                        Trace.WriteLine("Failed Transaction.");
                        // When errors is null ErrorMessage stays empty, and the method reaches the
                        // final return false.
                        if (response.transactionResponse.errors != null)
                        {
                            Trace.WriteLine("Error Code: " + response.transactionResponse.errors[0].errorCode);
                            Trace.WriteLine("Error message: " + response.transactionResponse.errors[0].errorText);
                            ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);
                        }
                    }
                }
                else
                {
                    Trace.WriteLine("Failed Transaction.");
                    if (response.transactionResponse != null && response.transactionResponse.errors != null)
                    {
                        Trace.WriteLine("Error Code: " + response.transactionResponse.errors[0].errorCode);
                        Trace.WriteLine("Error message: " + response.transactionResponse.errors[0].errorText);
                        ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);

                    }
                    else
                    {
                        Trace.WriteLine("Error Code: " + response.messages.message[0].code);
                        Trace.WriteLine("Error message: " + response.messages.message[0].text);
                        ErrorMessage = string.Format("{0}: {1}", response.messages.message[0].code, response.messages.message[0].text);
                    }
                }
            }
            else
            {
                // ErrorMessage stays empty on a null response.
                Trace.WriteLine("Null Response.");
            }

            return false;
        }

        /// <summary>
        /// Authorizes and captures amount in a single request. Unlike the other operations it does
        /// not call Clear first, so any result property a path does not set keeps its value from
        /// the previous call. Success and transaction-error traces go to Console, and the non-Ok
        /// branch uses Trace.
        /// </summary>
        public bool Charge(decimal amount, string number, string expiration)
        {
            Console.WriteLine("Charge Credit Card Sample");
            // Common setup for API credentials  
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = Environment;
            // Credentials are set on the shared statics here, as in the other operations.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            var creditCard = new creditCardType
            {
                cardNumber = number,
                expirationDate = expiration
            };

            var paymentType = new paymentType { Item = creditCard };

            //standard api call to retrieve response
            var transactionRequest = new transactionRequestType
            {
                transactionType = transactionTypeEnum.authCaptureTransaction.ToString(),    // charge the card
                amount = amount,
                payment = paymentType
            };

            var request = new createTransactionRequest { transactionRequest = transactionRequest };

            // instantiate the contoller that will call the service
            var controller = new createTransactionController(request);
            controller.Execute();

            // get the response from the service (errors contained if any)
            var response = controller.GetApiResponse();

            //validate response
            if (response != null)
            {
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    // Success here needs Ok plus transaction messages, the same test Authorize
                    // uses.
                    if (response.transactionResponse.messages != null)
                    {
                        TransID = response.transactionResponse.transId;
                        ResponseCode = response.transactionResponse.responseCode;
                        MessageCode = response.transactionResponse.messages[0].code;
                        Description = response.transactionResponse.messages[0].description;
                        AuthCode = response.transactionResponse.authCode;

                        Console.WriteLine("Successfully created transaction with Transaction ID: " + response.transactionResponse.transId);
                        Console.WriteLine("Response Code: " + response.transactionResponse.responseCode);
                        Console.WriteLine("Message Code: " + response.transactionResponse.messages[0].code);
                        Console.WriteLine("Description: " + response.transactionResponse.messages[0].description);
                        Console.WriteLine("Success, Auth Code : " + response.transactionResponse.authCode);

                        return true;

                    }
                    else
                    {
                        Console.WriteLine("Failed Transaction.");
                        // If errors is null, ErrorMessage is not assigned on this path and keeps
                        // its earlier value.
                        if (response.transactionResponse.errors != null)
                        {
                            ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);
                            Console.WriteLine("Error Code: " + response.transactionResponse.errors[0].errorCode);
                            Console.WriteLine("Error message: " + response.transactionResponse.errors[0].errorText);
                        }
                    }
                }
                else
                {
                    Trace.WriteLine("Failed Transaction.");
                    // The same transaction-error-first fallback as the other methods, logged
                    // through Trace.
                    if (response.transactionResponse != null && response.transactionResponse.errors != null)
                    {
                        ErrorMessage = string.Format("{0}: {1}", response.transactionResponse.errors[0].errorCode, response.transactionResponse.errors[0].errorText);
                        Trace.WriteLine("Error: " + ErrorMessage);

                    }
                    else
                    {
                        ErrorMessage = string.Format("{0}: {1}", response.messages.message[0].code, response.messages.message[0].text);
                        Trace.WriteLine("Error: " + ErrorMessage);
                    }
                    return false;
                }
            } else
            {
                // Only ErrorMessage is set; the other properties are not touched.
                ErrorMessage = "Empty response from server";
            }

            return false;
        }
    }
}
