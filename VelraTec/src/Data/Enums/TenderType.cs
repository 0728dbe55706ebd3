namespace VelraTec.Data.Enums
{
    /// <summary>
    /// Kind of a configured tender.
    /// </summary>
    public enum TenderType
    {
        Cash,
        Cashless
    }

    /// <summary>
    /// The tender type under which the add-in's card tenders are configured.
    /// </summary>
    public static class VelraTecCashlessTenderType
    {
        public static TenderType Value => TenderType.Cashless;
    }
}
