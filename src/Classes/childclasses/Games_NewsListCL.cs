/*
 * One news entry: title text, a long NDATE and NS_DESC text, serialized in that order.
 */
using System.Runtime.Serialization;

namespace EvdaDex.Classes.childclasses
{
    [DataContract]
    public class Games_NewsListCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public string NTITLE {get; set;}

        [DataMember(IsRequired = false, Order = 2)]
        public long NDATE {get; set;}

        [DataMember(IsRequired = false, Order = 3)]
        public string NS_DESC {get; set;}
    }
}
