/*
 * Carries one int SERIESID; an absent value binds as 0, which [Required] accepts.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.inputclasses
{
    [DataContract]
    public class Point_TableIN
    {
        [DataMember]
        [Required]
        public int SERIESID {get;set;}
    }
}
