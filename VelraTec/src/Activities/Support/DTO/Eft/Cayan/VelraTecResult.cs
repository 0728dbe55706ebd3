namespace VelraTec.Activities.Support.DTO.Eft.Cayan
{
    /// <summary>
    /// Result of a Cayan action processor; the processors only create and pass it.
    /// </summary>
    public class VelraTecResult
    {
    }

    /// <summary>
    /// Cayan service settings; named by the authorization processor's using alias only.
    /// </summary>
    public class ServiceSettings
    {
    }
}
