/*
 * Login input: PASSWORD, LOGIN_DEVICE, UDID, DEVICE_PLATFORM and DEVICE_INFO are required and fail
 * when null, empty or whitespace, while EMAIL_MOBILE, DEVICE_TOKEN and IMEI are optional. These
 * rules apply only where DataAnnotations validation runs over the bound object.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class User_LoginIN
    {
        [DataMember]
        public string EMAIL_MOBILE { get; set; }

        [DataMember]
        [Required]
        public string PASSWORD { get; set; }

        [DataMember]
        [Required]
        public string LOGIN_DEVICE { get; set; }

        [DataMember]
        [Required]
        public string UDID { get; set; }

        [DataMember]
        public string DEVICE_TOKEN { get; set; }

        [DataMember]
        [Required]
        public string DEVICE_PLATFORM { get; set; }

        [DataMember]
        [Required]
        public string DEVICE_INFO { get; set; }

        [DataMember]
        public string IMEI { get; set; }
    }
}
