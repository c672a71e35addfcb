/*
 * Single GAMEID input; because an int is never null, [Required] passes an omitted value as 0.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Games_FancyOddsIN
    {
        [DataMember]
        [Required]
        public int GAMEID { get; set; }

    }
}
