/*
 * Paged payment-history response: a list of User_SubscriptionPaymentsListCL rows, then
 * NEXT_PAGEINDEX at Order 100 and SERVER_DATETIME at 101, so the paging value always precedes the
 * timestamp.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvdaDex.Classes.childclasses;

namespace EvdaDex.Classes
{
    [DataContract]
    public class User_SubscriptionPaymentsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public List<User_SubscriptionPaymentsListCL> SUBSCRIPTION_PAYMENTS {get; set;}

        [DataMember(IsRequired = false, Order = 100)]
        public int NEXT_PAGEINDEX {get; set;}

        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME {get; set;}

    }
}
