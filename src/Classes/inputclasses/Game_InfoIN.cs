/*
 * Single int GAMEID input; [Required] never fails on an int, so an absent value binds as 0.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Game_InfoIN
    {
        [DataMember]
        [Required]
        public int GAMEID {get;set;}
    }
}
