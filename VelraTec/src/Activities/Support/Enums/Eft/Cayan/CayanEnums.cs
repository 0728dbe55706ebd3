namespace VelraTec.Activities.Support.Enums.Eft.Cayan
{
    /// <summary>
    /// Web service a payment command talks to; Unknown until a command sets it.
    /// </summary>
    public enum CayanServiceType
    {
        Unknown
    }

    public enum CayanStatus
    {
    }

    public enum RequestType
    {
    }
}
