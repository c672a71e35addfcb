/*
 * Profile response contract: name, email, mobile, an int subscription status, the package title
 * and a long PAYENDDATE, with SERVER_DATETIME last. All members are always serialized, strings as
 * null and numbers as 0 when unset.
 */
using System.Runtime.Serialization;

namespace EvdaDex.Classes
{
    [DataContract]
    public class User_ProfileCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public string NAME {get; set;}

        [DataMember(IsRequired = false, Order = 2)]
        public string EMAIL {get; set;}

        [DataMember(IsRequired = false, Order = 3)]
        public string MOBILE {get; set;}

        [DataMember(IsRequired = false, Order = 4)]
        public int SUBSCRIPTION_STATUS {get; set;}

        [DataMember(IsRequired = false, Order = 5)]
        public string PACKAGE_TITLE {get; set;}

        [DataMember(IsRequired = false, Order = 6)]
        public long PAYENDDATE {get; set;}

        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME {get; set;}
    }
}
