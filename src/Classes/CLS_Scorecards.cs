/*
 * Data contract holding one scorecard record: game and inning identifiers, text fields for match
 * details and batting totals, and three player lists, serialized in the sequence set by each
 * DataMember Order.
 */
using EvdaDex.Classes.childclasses;
using System;
using System.Collections.Generic;
using System.Web;
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace EvdaDex.Classes
{
    [DataContract]
    public class  CLS_Scorecards
    {
        /// <summary>
        /// With EmitDefaultValue false, a SCOREID or GAMEID of 0 and a null GAME_TYPE or INNING are
        /// left out of the serialized output entirely.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1)] public Int32 SCOREID { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 2)] public Int32 GAMEID { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 3)] public string GAME_TYPE { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 4)] public string INNING { get; set; }
        /// <summary>
        /// From here on EmitDefaultValue keeps its default, so null strings and a zero DISPLAYORDER
        /// are still written out.
        /// </summary>
        [DataMember(IsRequired = false, Order = 5)] public string COMMENTS { get; set; }
        [DataMember(IsRequired = false, Order = 6)] public string TEAM_NAME { get; set; }
        [DataMember(IsRequired = false, Order = 7)] public string SCORE_OVER { get; set; }
        [DataMember(IsRequired = false, Order = 8)] public string MATCH_INFO { get; set; }
        [DataMember(IsRequired = false, Order = 9)] public string WON_BY { get; set; }
        [DataMember(IsRequired = false, Order = 10)] public string BT_EXTRAS { get; set; }
        [DataMember(IsRequired = false, Order = 11)] public string BT_EXTRAS_RUN { get; set; }
        [DataMember(IsRequired = false, Order = 12)] public string BT_TOTAL { get; set; }
        [DataMember(IsRequired = false, Order = 13)] public string BT_TOTAL_RUN { get; set; }
        [DataMember(IsRequired = false, Order = 14)] public string BT_TOTAL_RR { get; set; }
        [DataMember(IsRequired = false, Order = 15)] public Int32 DISPLAYORDER { get; set; }
        /// <summary>
        /// The three lists share Order 16; members with equal Order are written alphabetically, so
        /// BL_PLAYER comes before BT_PLAYER and then FL_PLAYER.
        /// </summary>
        [DataMember(IsRequired = false, Order = 16)] public List<BT_PlayerCL> BT_PLAYER { get; set; }
        [DataMember(IsRequired = false, Order = 16)] public List<BL_PlayerCL> BL_PLAYER { get; set; }
        [DataMember(IsRequired = false, Order = 16)] public List<FL_PlayerCL> FL_PLAYER { get; set; }
    }
}
