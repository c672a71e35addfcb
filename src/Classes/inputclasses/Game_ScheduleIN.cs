/*
 * Paged schedule query: a required PAGEINDEX, plus optional GAMEDATE, UPCOMING and GAME_TYPE,
 * which read as 0, false and 0 when absent.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Game_ScheduleIN
    {
        [DataMember]
        [Required]
        public int PAGEINDEX {get;set;}

        [DataMember]
        public long GAMEDATE {get;set;}

        [DataMember]
        public bool UPCOMING {get;set;}

        [DataMember]
        public short GAME_TYPE {get; set;} 
    }
}
