/*
 * Input with one int GAMEID, which reads as 0 when absent and still passes validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Games_NewsIN
    {
        [DataMember]
        [Required]
        public int GAMEID {get;set;}

    }
}
