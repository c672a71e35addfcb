/*
 * One package feature line: the ITEMS text and an ALLOWED flag, both always serialized, the flag
 * as false when unset.
 */
using System.Runtime.Serialization;

namespace EvdaDex.Classes
{
    [DataContract]
    public class Package_DetailsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public string ITEMS { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public bool ALLOWED { get; set; }

    }
}
