using VelraTec.Activities.Support.DTO.Eft;
using VelraTec.Activities.Support.DTO.Eft.Cayan;
using VelraTec.Activities.Support.DTO.Eft.Cayan.Responses;

namespace VelraTec.Activities.Support
{
    /// <summary>
    /// An activity run for its effect; the host binds its [Bind] properties, then calls Execute.
    /// </summary>
    public interface IVoidActivity
    {
        void Execute();
    }

    /// <summary>
    /// An activity that hands back a result of type T.
    /// </summary>
    public interface IResultActivity<T>
    {
        T Execute();
    }

    public interface IEftResultActivity
    {
        EftResult Execute();
    }

    public interface ICayanActivity
    {
        VelraTecResult Execute();
    }

    public interface ICayanEftActivity
    {
        VelraTecResponse Execute();
    }

    public interface ICayanEmvActivity
    {
        VelraTecResponse Execute();
    }
}
