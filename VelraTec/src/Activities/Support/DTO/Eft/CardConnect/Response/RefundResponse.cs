/*
 * Gives refund replies their own type, with no fields beyond BaseReversalResponse.
 */
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    public class RefundResponse : BaseReversalResponse
    {
        
    }
}
