/*
 * Carries one int GAMEID; [Required] accepts the default 0, so leaving it out is not rejected.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Game_SquadsIN
    {
        [DataMember]
        [Required]
        public int GAMEID {get;set;}

    }
}
