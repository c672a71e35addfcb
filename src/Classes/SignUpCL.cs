/*
 * Sign-up response contract with the same fields as the login response except the password flag
 * and subscription status: registration id, contact fields, mobile verification flag, user token
 * and SERVER_DATETIME.
 */
using System.Runtime.Serialization;

namespace EvdaDex.Classes
{
    [DataContract]
    public class SignUpCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public string REGISTRATIONID {get; set;}

        /// <summary>
        /// The only member here with EmitDefaultValue = false; at Order 2 it follows REGISTRATIONID
        /// when present and is absent from the output when null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 2)]
        public string MOBILE_OTP {get; set;}

        [DataMember(IsRequired = false, Order = 3)]
        public string NAME {get; set;}

        [DataMember(IsRequired = false, Order = 4)]
        public string EMAIL {get; set;}

        [DataMember(IsRequired = false, Order = 5)]
        public string MOBILE {get; set;}

        [DataMember(IsRequired = false, Order = 6)]
        public bool MOBILE_VERIFY {get; set;}

        [DataMember(IsRequired = false, Order = 7)]
        public string USER_TOKEN {get; set;}

        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME {get; set;}
    }
}
