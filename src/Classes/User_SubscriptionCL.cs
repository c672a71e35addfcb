/*
 * Subscription response contract giving the user's status and the current package's amount, title,
 * days, description and end date. It adds a list of SubscriptionPackagesCL entries, each nesting
 * its own Package_DetailsCL list, and ends with SERVER_DATETIME.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvdaDex.Classes.childclasses;

namespace EvdaDex.Classes
{
    [DataContract]
    public class User_SubscriptionCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public int SUBSCRIPTION_STATUS {get; set;}

        [DataMember(IsRequired = false, Order = 2)]
        public double PACKAGE_AMOUNT { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public string PACKAGE_TITLE { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public string PACKAGE_DAYS { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public string PACKAGE_DESC { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public long PACKAGE_ENDDATE { get; set; }

        /// <summary>
        /// No EmitDefaultValue setting applies, so a null list is still written as a null member
        /// instead of being omitted.
        /// </summary>
        [DataMember(IsRequired = false, Order = 7)]
        public List<SubscriptionPackagesCL> SUBSCRIPTION_PACKAGES { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME { get; set; }
    }
}
