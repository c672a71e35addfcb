/*
 * Same single-GAMEID shape as Game_ScoreIN; an omitted GAMEID reads as 0 and passes [Required].
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Game_Scorev1IN
    {
        [DataMember]
        [Required]
        public int GAMEID {get;set;}
    }
}
