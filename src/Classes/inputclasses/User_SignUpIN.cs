/*
 * Sign-up input with ten string members: eight carry [Required] and fail validation when null,
 * empty or whitespace, leaving only DEVICE_TOKEN and IMEI optional.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class User_SignUpIN
    {
        [DataMember]
        [Required]
        public string NAME { get; set; }

        [DataMember]
        [Required]
        public string EMAIL { get; set; }

        /// <summary>
        /// [Required] tests only presence; this type does not check the format of EMAIL or MOBILE.
        /// </summary>
        [DataMember]
        [Required]
        public string MOBILE { get; set; }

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
