namespace VelraTec.Activities.Support.Models.Eft.Vantiv
{
    /// <summary>
    /// Receipt lines of one EFT result, as EftHandlerResult lists them.
    /// </summary>
    public class VantivReceiptEntries
    {
    }
}
