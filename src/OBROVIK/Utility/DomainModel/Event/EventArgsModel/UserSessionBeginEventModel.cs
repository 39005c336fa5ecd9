/*
 * Data-contract event payload derived from ApplicationEventModel that carries a user's numeric id
 * and name as "userId" and "userName", neither marked Required.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    [DataContract(Name = "userSessionBeginEventModel")]
    public class UserSessionBeginEventModel : ApplicationEventModel
    {
        [DataMember(Name = "userId")]
        public int UserId { set; get; }

        [DataMember(Name = "userName")]
        public string UserName { set; get; }
    }
}
