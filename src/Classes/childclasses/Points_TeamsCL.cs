/*
 * One points-table row: an int TEAMID followed by the team name and its tallies. Every tally from
 * PLAYED to NRR is a string, so values reach the client as text in whatever format the producer
 * wrote, for example "12" rather than 12.
 */
using System.Runtime.Serialization;

namespace EvdaDex.Classes.childclasses
{
    [DataContract]
    public class Points_TeamsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public int TEAMID {get; set;}

        [DataMember(IsRequired = false, Order = 2)]
        public string TEAM_NAME {get; set;}

        [DataMember(IsRequired = false, Order = 3)]
        public string PLAYED {get; set;}

        [DataMember(IsRequired = false, Order = 4)]
        public string WON {get; set;}

        [DataMember(IsRequired = false, Order = 5)]
        public string LOOSE {get; set;}

        [DataMember(IsRequired = false, Order = 6)]
        public string TIE {get; set;}

        [DataMember(IsRequired = false, Order = 7)]
        public string NO_RESULT {get; set;}

        [DataMember(IsRequired = false, Order = 8)]
        public string POINTS {get; set;}

        [DataMember(IsRequired = false, Order = 9)]
        public string NRR {get; set;}
    }
}
