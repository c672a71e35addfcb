/*
 * Mobile verification response: an optional MOBILE_OTP that is omitted when null, followed by
 * SERVER_DATETIME.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace EvdaDex.Classes
{
    [DataContract]
    public class Verify_MobileCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1)]
        public string MOBILE_OTP {get; set;}

        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME {get; set;}
    }
}
