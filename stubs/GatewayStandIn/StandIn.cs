// A plain stand-in for the card gateway and the card terminal that the add-in talks to; it is
// neither of them. It answers, on 127.0.0.1 only, the paths the add-in's CardConnect and Bolt
// classes build (gateway: <url>/auth, capture, void, refund, inquire/{merchid}/{retref}/{key},
// binquery/{merchid}?bin=; terminal: <url>/{verb}/), computing each reply from the request and
// keeping its authorizations in memory. A mistake it can see gets status 400, a "DidError: True"
// header and the error fields those classes read.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    /// <summary>
    /// A background thread takes one request at a time and reads its whole body. Holding the lock
    /// on the transactions table, it hands gateway paths to Gateway with the body parsed as a form,
    /// and terminal paths to Terminal with the body parsed as JSON and the last path segment as the
    /// verb. An error travels as a Mistake carrying the reply to send; any other exception becomes
    /// an errorMessage reply, and both go out with status 400. Gateway auth and terminal authCard
    /// both go through Authorize, which shares one retrieval-reference counter and one table keyed
    /// by merchid and retref. So capture, void, refund and inquire find only entries made earlier
    /// in the same process. A terminal's ping fails until connect has been sent with the same
    /// merchantId and hsn. Dispose closes the listener, and the loop ends when GetContext then
    /// throws.
    /// </summary>
    public class StandIn : IDisposable
    {
        // The card held to the stand-in terminal, and what its keypad enters.
        const string Card = "4111111111111111", CardExpiry = "1230", CardName = "STAND/IN", KeypadEntry = "12345";

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, JObject> transactions = new Dictionary<string, JObject>();
        readonly HashSet<string> connected = new HashSet<string>();
        long lastRetRef = 100000000000;

        class Mistake : Exception
        {
            public readonly JObject Reply;
            public Mistake(JObject reply) { Reply = reply; }
        }

        public StandIn(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Close(); }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (Exception) { return; }
                var request = context.Request;
                var path = request.Url.AbsolutePath.Trim('/').Split('/');
                JObject reply;
                try
                {
                    var body = new StreamReader(request.InputStream).ReadToEnd();
                    lock (transactions)
                        reply = path[0] == "gateway" && path.Length > 1 ? Gateway(path, request.QueryString, HttpUtility.ParseQueryString(body))
                            : path[0] == "terminal" ? Terminal(path.Last(), JObject.Parse(body))
                            : throw new Mistake(new JObject { ["errorMessage"] = "no such path: " + request.Url.AbsolutePath });
                }
                catch (Mistake mistake)
                {
                    reply = mistake.Reply;
                    context.Response.StatusCode = 400;
                    context.Response.AddHeader("DidError", "True");
                }
                catch (Exception exception)
                {
                    reply = new JObject { ["errorMessage"] = exception.Message };
                    context.Response.StatusCode = 400;
                    context.Response.AddHeader("DidError", "True");
                }
                var bytes = Encoding.UTF8.GetBytes(reply.ToString());
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static JObject Declined(string text) => new JObject { ["respstat"] = "C", ["respcode"] = "99", ["resptext"] = text };

        static string Require(NameValueCollection form, string name)
        {
            if (string.IsNullOrEmpty(form[name])) throw new Mistake(Declined("missing field " + name));
            return form[name];
        }

        static string Amount(string amount, Func<string, JObject> error)
        {
            if (!decimal.TryParse(amount, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) || value < 0)
                throw new Mistake(error("invalid amount " + amount));
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        static string Token(string account) => "9" + new string(account.Substring(1, account.Length - 5).Reverse().ToArray()) + account.Substring(account.Length - 4);

        JObject Find(string merchid, string retref)
        {
            if (!transactions.TryGetValue(merchid + "/" + retref, out var transaction)) throw new Mistake(Declined("Txn not found: " + retref));
            return transaction;
        }

        JObject Authorize(string merchid, string account, string expiry, string amount, string setlstat)
        {
            if (account.Length < 12 || !account.All(char.IsDigit)) throw new Mistake(Declined("invalid account"));
            var retref = (++lastRetRef).ToString();
            var transaction = new JObject
            {
                ["respstat"] = "A", ["respcode"] = "00", ["resptext"] = "Approval", ["respproc"] = "STANDIN",
                ["merchid"] = merchid, ["retref"] = retref, ["amount"] = Amount(amount, Declined), ["currency"] = "USD",
                ["account"] = new string('*', account.Length - 4) + account.Substring(account.Length - 4),
                ["lastfour"] = account.Substring(account.Length - 4), ["token"] = Token(account), ["expiry"] = expiry,
                ["authcode"] = retref.Substring(6), ["authdate"] = DateTime.Now.ToString("yyyyMMdd"), ["setlstat"] = setlstat
            };
            transactions[merchid + "/" + retref] = transaction;
            return transaction;
        }

        JObject Gateway(string[] path, NameValueCollection query, NameValueCollection form)
        {
            JObject transaction;
            switch (path[1])
            {
                case "auth":
                    return (JObject)Authorize(Require(form, "merchid"), Require(form, "account"), form["expiry"], Require(form, "amount"),
                        form["capture"] == "Y" ? "Queued for Capture" : "Authorized").DeepClone();
                case "capture":
                    transaction = Find(Require(form, "merchid"), Require(form, "retref"));
                    if ((string)transaction["setlstat"] != "Authorized") throw new Mistake(Declined("Txn not capturable: " + transaction["setlstat"]));
                    if (!string.IsNullOrEmpty(form["amount"])) transaction["amount"] = Amount(form["amount"], Declined);
                    transaction["setlstat"] = "Queued for Capture";
                    transaction["batchid"] = DateTime.Now.ToString("yyMMdd");
                    return (JObject)transaction.DeepClone();
                case "void":
                    transaction = Find(Require(form, "merchid"), Require(form, "retref"));
                    if ((string)transaction["setlstat"] == "Voided") throw new Mistake(Declined("Txn already voided"));
                    transaction["setlstat"] = "Voided";
                    return new JObject { ["respstat"] = "A", ["respcode"] = "00", ["resptext"] = "Approval", ["merchid"] = transaction["merchid"],
                        ["retref"] = transaction["retref"], ["amount"] = transaction["amount"], ["currency"] = "USD", ["authcode"] = "REVERS" };
                case "refund":
                    transaction = Find(Require(form, "merchid"), Require(form, "retref"));
                    var refund = Amount(string.IsNullOrEmpty(form["amount"]) ? (string)transaction["amount"] : form["amount"], Declined);
                    if (decimal.Parse(refund, CultureInfo.InvariantCulture) > decimal.Parse((string)transaction["amount"], CultureInfo.InvariantCulture))
                        throw new Mistake(Declined("refund exceeds " + transaction["amount"]));
                    var retref = (++lastRetRef).ToString();
                    transactions[transaction["merchid"] + "/" + retref] = new JObject(transaction) { ["retref"] = retref, ["amount"] = "-" + refund, ["setlstat"] = "Queued for Capture" };
                    return new JObject { ["respstat"] = "A", ["respcode"] = "00", ["resptext"] = "Approval", ["merchid"] = transaction["merchid"], ["retref"] = retref, ["amount"] = refund };
                case "inquire" when path.Length == 5:
                    return (JObject)Find(path[2], path[3]).DeepClone();
                case "binquery" when path.Length == 3:
                    var bin = query["bin"] ?? "";
                    if (bin.Length < 6 || !bin.All(char.IsDigit)) throw new Mistake(new JObject { ["success"] = false, ["errormsg"] = "invalid bin " + bin });
                    bin = bin.Substring(0, 6);
                    return new JObject
                    {
                        ["success"] = true, ["binlo"] = bin + "000", ["binhi"] = bin + "999",
                        ["product"] = bin[0] == '4' ? "VISA" : bin[0] == '2' || (bin[0] == '5' && bin[1] >= '1' && bin[1] <= '5') ? "MASTERCARD"
                            : bin.StartsWith("34") || bin.StartsWith("37") ? "AMEX" : bin[0] == '6' ? "DISCOVER" : "UNKNOWN"
                    };
                default:
                    throw new Mistake(Declined("no such gateway path: " + string.Join("/", path)));
            }
        }

        JObject Terminal(string verb, JObject request)
        {
            string Field(string name)
            {
                var value = (string)request[name];
                if (string.IsNullOrEmpty(value)) throw new Mistake(new JObject { ["errorCode"] = 1, ["errorMessage"] = "missing field " + name });
                return value;
            }
            bool Flag(string name) => (bool?)request[name] ?? true;
            var terminal = Field("merchantId") + "/" + (verb == "listTerminals" ? "" : Field("hsn"));
            var ok = new JObject { ["errorCode"] = 0, ["errorMessage"] = "" };
            var card = new JObject { ["token"] = Token(Card), ["expiry"] = CardExpiry, ["name"] = CardName };
            switch (verb)
            {
                case "connect": connected.Add(terminal); return ok;
                case "disconnect": connected.Remove(terminal); return ok;
                case "ping":
                    if (!connected.Contains(terminal)) throw new Mistake(new JObject { ["errorCode"] = 7, ["errorMessage"] = "terminal not connected" });
                    return ok;
                case "listTerminals": return new JObject { ["terminals"] = new JArray(connected.Where(t => t.StartsWith(terminal)).Select(t => t.Substring(terminal.Length))) };
                case "cancel": return ok;
                case "display": Field("text"); return ok;
                case "readConfirmation": Field("prompt"); return new JObject { ["confirmed"] = true };
                case "readInput": Field("prompt"); return new JObject { ["input"] = KeypadEntry };
                case "readSignature": return new JObject { ["signature"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(CardName + ": " + Field("prompt"))) };
                case "readManual":
                    if (!Flag("includeExpirationDate")) card.Remove("expiry");
                    card.Remove("name");
                    break;
                case "readCard":
                    if (request["amount"] != null) Amount((string)request["amount"], text => new JObject { ["errorCode"] = 2, ["errorMessage"] = text });
                    break;
                case "authCard":
                    card.Merge(Authorize(Field("merchantId"), Card, CardExpiry, Field("amount"), Flag("capture") ? "Queued for Capture" : "Authorized"));
                    card["merchantid"] = card["merchid"];
                    break;
                default:
                    throw new Mistake(new JObject { ["errorCode"] = 3, ["errorMessage"] = "no such terminal request: " + verb });
            }
            if (Flag("includeSignature")) card["signature"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(CardName + ": " + request["amount"]));
            return card;
        }
    }
}
