/*
 * Response contract holding only an int SUBSCRIPTION_STATUS, written as 0 when unset, and
 * SERVER_DATETIME at Order 101.
 */
using System.Runtime.Serialization;
using EvdaDex.Classes.childclasses;

namespace EvdaDex.Classes
{
    [DataContract]
    public class User_SubscriptionStatusCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public int SUBSCRIPTION_STATUS { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME { get; set; }

    }
}
