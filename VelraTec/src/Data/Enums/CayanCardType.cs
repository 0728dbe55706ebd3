namespace VelraTec.Data.Enums
{
    /// <summary>
    /// Card type of a payment (the card types the data resources name); Unknown when none matches.
    /// Stored as its number.
    /// </summary>
    public enum CayanCardType
    {
        Unknown,
        Visa,
        Mastercard,
        AmericanExpress,
        Discover,
        Debit,
        JCB,
        CUP,
        EBT,
        EGC,
        LVLUP,
        VOYAGER,
        WEX
    }
}
