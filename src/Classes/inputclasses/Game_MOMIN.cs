/*
 * Holds one GAMEID; as a non-nullable int it passes [Required] even when omitted, as 0.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Game_MOMIN
    {
        [DataMember]
        [Required]
        public int GAMEID { get; set; }

    }
}
