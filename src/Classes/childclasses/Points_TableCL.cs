/*
 * Groups a list of Points_TeamsCL rows under a GROUP_NAME; a null TEAM list is written as null.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace EvdaDex.Classes.childclasses
{
    [DataContract]
    public class Points_TableCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public string GROUP_NAME {get; set;}

        [DataMember(IsRequired = false, Order = 2)]
        public List<Points_TeamsCL> TEAM {get; set;}
    }
}
