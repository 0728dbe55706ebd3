// A plain stand-in for the payment processors' calls (their own bodies are hidden): it sends one
// gateway or terminal request through the add-in's interactions, to the URLs of the installed
// SDK settings file, and prints the reply.
using System;
using Newtonsoft.Json;
using VelraTec.Activities.BoltInteraction;
using VelraTec.Activities.CardConnectInteraction;
using VelraTec.Activities.Support.DTO.Eft.Bolt;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Request;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Activities.Support.DTO.Eft.Constants;

static class GatewayJobs
{
    // The example merchant and its terminal.
    static readonly MerchantProperties Merchant = new MerchantProperties { MerchantId = "800000001", MerchantKey = "key1", BoltHardwareSerialNumber = "C032UQ" };

    static U Gateway<T, U>(T request) where T : BaseCardConnectRequest where U : BaseCardConnectResponse, new()
    {
        request.MerchantId = Merchant.MerchantId;
        return new CardConnectInteraction<T, U>(request, Merchant).ExecuteTransaction();
    }

    static U Terminal<T, U>(T request) where T : BaseBoltRequest where U : BaseBoltResponse, new()
    {
        request.MerchantId = Merchant.MerchantId;
        request.HardwareSerialNumber = Merchant.BoltHardwareSerialNumber;
        return new BoltDeviceInteraction<T, U>(request).PerformDeviceInteraction();
    }

    static void Print(BaseWebResponse reply)
    {
        // The terminal interaction sets none of these, so they are printed for gateway replies only.
        if (!(reply is BaseBoltResponse))
            Console.WriteLine("IsSuccessStatusCode={0} DidError={1} errormessage={2}", reply.IsSuccessStatusCode, reply.DidError, reply.errormessage?.Split('\n')[0]);
        Console.WriteLine(JsonConvert.SerializeObject(reply));
    }

    static void Main(string[] args)
    {
        string Arg(int index) => args.Length > index ? args[index] : null;
        switch (Arg(0))
        {
            case "auth": Print(Gateway<AuthorizationRequest, AuthorizationResponse>(new AuthorizationRequest(CardConnectActionVerb.Authorize) { Amount = Arg(1), Account = Arg(2) ?? "4444333322221111", Expiry = "1230" })); break;
            case "capture": Print(Gateway<CaptureRequest, CaptureResponse>(new CaptureRequest(CardConnectActionVerb.Capture) { RetrievalReferenceNumber = Arg(1), Amount = Arg(2) })); break;
            case "void": Print(Gateway<VoidRequest, VoidResponse>(new VoidRequest(CardConnectActionVerb.Void) { RetrievalReferenceNumber = Arg(1) })); break;
            case "refund": Print(Gateway<RefundRequest, RefundResponse>(new RefundRequest(CardConnectActionVerb.Refund) { RetrievalReferenceNumber = Arg(1), Amount = Arg(2) })); break;
            case "bin": Print(new CardConnectBinQuery(Arg(1), Merchant).PerformQuery()); break;
            case "inquire": Print(new CardConnectInquireQuery(Arg(1), Merchant).PerformQuery()); break;
            case "readCard": Print(Terminal<ReadCardRequest, ReadCardResponse>(new ReadCardRequest(BoltActionVerb.ReadCard) { Amount = Arg(1) })); break;
            case "display": Print(Terminal<DisplayRequest, DisplayResponse>(new DisplayRequest(BoltActionVerb.Display) { Text = Arg(1) })); break;
            default:
                Console.WriteLine("GatewayJobs auth AMOUNT [ACCOUNT] | capture RETREF [AMOUNT] | void RETREF | refund RETREF [AMOUNT] | bin NUMBER | inquire RETREF | readCard [AMOUNT] | display TEXT");
                Environment.Exit(3);
                break;
        }
    }
}
