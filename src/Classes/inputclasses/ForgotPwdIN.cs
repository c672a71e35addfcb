/*
 * Input with a single required EMAIL; [Required] checks only presence, not address format.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class ForgotPwdIN
    {
        [DataMember]
        [Required]
        public string EMAIL {get; set;}
    }
}
