namespace VelraTec.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// The cardholder's card-on-file choice; the processors only pass it along.
    /// </summary>
    public class CardOnFileSelectionResult
    {
    }
}
