/*
 * Response contract carrying just a long SERVER_DATETIME member at Order 101.
 */
using System.Runtime.Serialization;

namespace EvdaDex.Classes
{
    [DataContract]
    public class ForgotPwdCL
    {
        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME {get; set;}
    }
}
