/*
 * Login response contract with identity and contact fields, mobile and password flags, an int
 * subscription status, a user token and SERVER_DATETIME. Every member is optional on read
 * (IsRequired = false), and only MOBILE_OTP is dropped from the output when null.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace EvdaDex.Classes
{
    [DataContract]
    public class LoginCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public string REGISTRATIONID {get; set;}

        [DataMember(IsRequired = false, Order = 2)]
        public string NAME {get; set;}

        [DataMember(IsRequired = false, Order = 3)]
        public string EMAIL {get; set;}

        [DataMember(IsRequired = false, Order = 4)]
        public string MOBILE {get; set;}

        [DataMember(IsRequired = false, Order = 5)]
        public bool MOBILE_VERIFY {get; set;}

        [DataMember(IsRequired = false, Order = 6)]
        public string USER_TOKEN {get; set;}

        /// <summary>
        /// With EmitDefaultValue = false, a null OTP is omitted, so a response without one has no
        /// MOBILE_OTP member at all.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 7)]
        public string MOBILE_OTP {get; set;}

        [DataMember(IsRequired = false, Order = 8)]
        public bool PASSWORD_SET {get; set;}

        /// <summary>
        /// Plain int with no range check in this type; an unset value serializes as 0.
        /// </summary>
        [DataMember(IsRequired = false, Order = 9)]
        public int SUBSCRIPTION_STATUS {get; set;}

        [DataMember(IsRequired = false, Order = 101)]
        public long SERVER_DATETIME {get; set;}
    }
}
