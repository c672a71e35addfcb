/*
 * A pair of strings, FIELDS and VALUES, serialized in that order and optional on read.
 */
using System.Runtime.Serialization;

namespace EvdaDex.Classes.childclasses
{
    [DataContract]
    public class PointsTeam_RecordsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public string FIELDS { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public string VALUES { get; set; }
    }
}
