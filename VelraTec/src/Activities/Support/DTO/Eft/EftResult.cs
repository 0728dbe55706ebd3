namespace VelraTec.Activities.Support.DTO.Eft
{
    /// <summary>
    /// The outcome the payment handler hands back to the POS. The processors only name it.
    /// </summary>
    public class EftResult
    {
    }

    /// <summary>
    /// The POS's payment request as the processors hold it. They read none of its members.
    /// </summary>
    public class EftRequest
    {
    }
}
