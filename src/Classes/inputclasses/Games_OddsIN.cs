/*
 * One-field input: GAMEID as an int, defaulting to 0 when missing, which [Required] does not
 * reject.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Games_OddsIN
    {
        [DataMember]
        [Required]
        public int GAMEID {get;set;}
    }
}
