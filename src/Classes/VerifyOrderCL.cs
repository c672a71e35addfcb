/*
 * Order-verification response holding the int PAY_TYPE and SERVER_DATETIME, both always
 * serialized.
 */
using System.Runtime.Serialization;
using EvdaDex.Classes.childclasses;

namespace EvdaDex.Classes
{
    [DataContract]
    public class VerifyOrderCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public int PAY_TYPE { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME { get; set; }

    }
}
