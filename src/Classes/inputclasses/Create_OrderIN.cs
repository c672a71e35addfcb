/*
 * Order-creation input: PAYAMOUNT and DEVICE_PLATFORM are required strings, rejected when null or
 * blank. The package id, coupon, pay type, pay method and product info are optional, with the ints
 * defaulting to 0 when absent.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Create_OrderIN
    {
        [DataMember]
        [Required]
        public string PAYAMOUNT { get; set; }

        [DataMember]
        [Required]
        public string DEVICE_PLATFORM { get; set; }

        [DataMember]
        public int PACKAGEID { get; set; }

        [DataMember]
        public string COUPON { get; set; }

        [DataMember]
        public int PAY_TYPE { get; set; }

        [DataMember]
        public int PAY_METHOD { get; set; }

        [DataMember]
        public string PROD_INFO { get; set; }
    }
}
