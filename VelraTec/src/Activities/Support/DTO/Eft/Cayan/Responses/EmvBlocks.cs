namespace VelraTec.Activities.Support.DTO.Eft.Cayan.Responses
{
    /// <summary>
    /// Nested blocks of the EMV element; EMV only declares them, its getters never read them.
    /// </summary>
    public class ApplicationInformation
    {
    }

    public class CardInformation
    {
    }

    public class ApplicationCryptogram
    {
    }

    public class Amount
    {
    }
}
