/*
 * Holds one int SERIESID; an omitted value reads as 0, which [Required] accepts.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Game_MOSIN
    {
        [DataMember]
        [Required]
        public int SERIESID {get;set;}
    }
}
