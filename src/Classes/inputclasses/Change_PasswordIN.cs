/*
 * Input carrying one PASSWORD, which [Required] rejects when it is null, empty or whitespace.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Change_PasswordIN
    {
        [DataMember]
        [Required]
        public string PASSWORD { get; set; }
    }
}
