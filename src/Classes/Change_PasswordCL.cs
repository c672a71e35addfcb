/*
 * Response contract whose only member is the long SERVER_DATETIME, serialized at Order 101.
 */
using System.Runtime.Serialization;

namespace EvdaDex.Classes
{
    [DataContract]
    public class Change_PasswordCL
    {
        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME {get; set;}
    }
}
