/*
 * Wraps a single int GAMEID; when omitted, it binds as 0 and passes [Required].
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Live_OnIN
    {
        [DataMember]
        [Required]
        public int GAMEID { get; set; }

    }
}
