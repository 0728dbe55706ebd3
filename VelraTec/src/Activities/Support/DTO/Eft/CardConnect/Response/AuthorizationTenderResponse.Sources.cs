namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// The sources the getters hand to GetFirstValue. Each reads one value of one reply: first the
    /// card reply whose flag chose the branch (read directly, as the flag says it is held), then the
    /// gateway's authorization, inquire and BIN replies, which give null when not held.
    /// </summary>
    public partial class AuthorizationTenderResponse
    {
        private string AuthCardAccountNumberSource1() => AuthCardResponse.Token;
        private string AuthCardAccountNumberSource2() => AuthorizationResponse?.AccountNumber;
        private string AuthCardAccountNumberSource3() => AuthorizationResponse?.Token;
        private string AuthCardAccountNumberSource4() => InquireResponse?.Account;
        private string AuthCardAccountNumberSource5() => InquireResponse?.Token;

        private string ReadCardAccountNumberSource1() => ReadCardResponse.Token;
        private string ReadCardAccountNumberSource2() => AuthorizationResponse?.AccountNumber;
        private string ReadCardAccountNumberSource3() => AuthorizationResponse?.Token;
        private string ReadCardAccountNumberSource4() => InquireResponse?.Account;
        private string ReadCardAccountNumberSource5() => InquireResponse?.Token;
        private string ReadCardAccountNumberSource6() => AuthCardResponse?.Token;

        private string ReadManualAccountNumberSource1() => ReadManualResponse.Token;
        private string ReadManualAccountNumberSource2() => AuthorizationResponse?.AccountNumber;
        private string ReadManualAccountNumberSource3() => InquireResponse?.Account;

        private string AuthCardTokenSource1() => AuthCardResponse.Token;
        private string AuthCardTokenSource2() => AuthorizationResponse?.Token;
        private string AuthCardTokenSource3() => InquireResponse?.Token;
        private string AuthCardTokenSource4() => AuthorizationResponse?.AccountNumber;
        private string AuthCardTokenSource5() => InquireResponse?.Account;

        private string ReadCardTokenSource1() => ReadCardResponse.Token;
        private string ReadCardTokenSource2() => AuthorizationResponse?.Token;
        private string ReadCardTokenSource3() => InquireResponse?.Token;
        private string ReadCardTokenSource4() => AuthCardResponse?.Token;

        private string ReadManualTokenSource1() => ReadManualResponse.Token;
        private string ReadManualTokenSource2() => AuthorizationResponse?.Token;
        private string ReadManualTokenSource3() => InquireResponse?.Token;
        private string ReadManualTokenSource4() => AuthorizationResponse?.AccountNumber;
        private string ReadManualTokenSource5() => InquireResponse?.Account;

        private string AuthCardBinSource1() => BinResponse?.BinLow;
        private string AuthCardBinSource2() => BinResponse?.BinHigh;
        private string AuthCardBinSource3() => FirstSix(AuthorizationResponse?.AccountNumber);

        private string ReadCardBinSource1() => BinResponse?.BinLow;
        private string ReadCardBinSource2() => BinResponse?.BinHigh;

        private string InquireBinSource1() => BinResponse?.BinLow;
        private string InquireBinSource2() => BinResponse?.BinHigh;

        private string AuthCardLastFourSource1() => LastFour(AuthCardResponse.Token);
        private string AuthCardLastFourSource2() => InquireResponse?.AccountLastFour;
        private string AuthCardLastFourSource3() => LastFour(AuthorizationResponse?.AccountNumber);
        private string AuthCardLastFourSource4() => LastFour(AuthorizationResponse?.Token);
        private string AuthCardLastFourSource5() => LastFour(InquireResponse?.Token);

        private string ReadCardLastFourSource1() => LastFour(ReadCardResponse.Token);
        private string ReadCardLastFourSource2() => InquireResponse?.AccountLastFour;

        private string ReadManualLastFourSource() => LastFour(ReadManualResponse.Token);

        private string AuthCardExpirySource() => AuthCardResponse.Expiry;
        private string ReadCardExpirySource() => ReadCardResponse.Expiry;
        private string ReadManualExpirySource() => ReadManualResponse.Expiry;
        private string InquireExpirySource() => InquireResponse.Expiry;

        // A card number starts with its BIN; it and its token end with its last four. A shorter
        // value is no source.
        private static string FirstSix(string number) => number?.Length >= 6 ? number.Substring(0, 6) : null;

        private static string LastFour(string number) => number?.Length >= 4 ? number.Substring(number.Length - 4) : null;
    }
}
