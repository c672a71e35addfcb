/*
 * Holds one int PLAYERID; [Required] lets an omitted value through as 0.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Player_InfoIN
    {
        [DataMember]
        [Required]
        public int PLAYERID { get; set; }

    }
}
