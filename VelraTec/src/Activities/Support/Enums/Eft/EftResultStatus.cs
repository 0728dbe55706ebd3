namespace VelraTec.Activities.Support.Enums.Eft
{
    /// <summary>
    /// Status of an EFT result; the handler only uses its default.
    /// </summary>
    public enum EftResultStatus
    {
    }
}
