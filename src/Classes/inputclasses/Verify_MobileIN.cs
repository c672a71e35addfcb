/*
 * Mobile verification input: MOBILE is required, while MOBILE_OTP may be omitted and then stays
 * null.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Verify_MobileIN
    {
        [DataMember]
        [Required]
        public string MOBILE { get; set; }

        [DataMember]
        public string MOBILE_OTP { get; set; }
    }
}
