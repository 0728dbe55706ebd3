namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// The sources the getters hand to GetFirstValue. Each reads one value of one reply: first the
    /// card reply whose flag chose the branch (read directly, as the flag says it is held), then the
    /// gateway's authorization, inquire and BIN replies, which give null when not held.
    /// </summary>
    public partial class AuthorizationTenderResponse
    {
        private string AuthCardToken() => AuthCardResponse.Token;
        private string ReadCardToken() => ReadCardResponse.Token;
        private string ReadManualToken() => ReadManualResponse.Token;
        private string AuthCardTokenIfHeld() => AuthCardResponse?.Token;

        private string AuthorizationAccountNumber() => AuthorizationResponse?.AccountNumber;
        private string AuthorizationToken() => AuthorizationResponse?.Token;
        private string InquireAccount() => InquireResponse?.Account;
        private string InquireToken() => InquireResponse?.Token;

        private string BinLow() => BinResponse?.BinLow;
        private string BinHigh() => BinResponse?.BinHigh;
        private string AuthorizationBin() => FirstSix(AuthorizationResponse?.AccountNumber);

        private string AuthCardLastFour() => LastFour(AuthCardResponse.Token);
        private string ReadCardLastFour() => LastFour(ReadCardResponse.Token);
        private string ReadManualLastFour() => LastFour(ReadManualResponse.Token);
        private string InquireLastFour() => InquireResponse?.AccountLastFour;
        private string AuthorizationAccountNumberLastFour() => LastFour(AuthorizationResponse?.AccountNumber);
        private string AuthorizationTokenLastFour() => LastFour(AuthorizationResponse?.Token);
        private string InquireTokenLastFour() => LastFour(InquireResponse?.Token);

        private string AuthCardExpiry() => AuthCardResponse.Expiry;
        private string ReadCardExpiry() => ReadCardResponse.Expiry;
        private string ReadManualExpiry() => ReadManualResponse.Expiry;
        private string InquireExpiry() => InquireResponse.Expiry;

        // A card number starts with its BIN; it and its token end with its last four. A shorter
        // value is no source.
        private static string FirstSix(string number) => number?.Length >= 6 ? number.Substring(0, 6) : null;

        private static string LastFour(string number) => number?.Length >= 4 ? number.Substring(number.Length - 4) : null;
    }
}
