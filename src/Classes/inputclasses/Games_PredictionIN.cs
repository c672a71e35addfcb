/*
 * Holds only GAMEID; [Required] on an int cannot tell an omitted value from an explicit 0.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Games_PredictionIN
    {
        [DataMember]
        [Required]
        public int GAMEID {get;set;}
    }
}
