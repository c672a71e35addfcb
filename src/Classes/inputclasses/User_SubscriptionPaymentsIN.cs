/*
 * Paged request holding a required int PAGEINDEX, which binds as 0 when omitted.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class User_SubscriptionPaymentsIN
    {
        [DataMember]
        [Required]
        public int PAGEINDEX { get; set; }
    }
}
