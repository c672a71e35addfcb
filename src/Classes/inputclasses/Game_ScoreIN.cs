/*
 * Request keyed by an int GAMEID; a missing value arrives as 0 and still satisfies [Required].
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Game_ScoreIN
    {
        [DataMember]
        [Required]
        public int GAMEID {get;set;}

    }
}
