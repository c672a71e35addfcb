/*
 * Defines the data-contract shapes for cricket responses: flat game records, lists wrapped with
 * game header fields, player profiles, odds, schedules, live feeds and scorecards, each built only
 * from auto-properties with no logic. A data contract serializer takes each element name from the
 * property name and the element order from each DataMember's Order. Fourteen of the eighteen types
 * end with SERVER_DATETIME at Order 101, so it stays last even when members with lower numbers are
 * added. The schedule, feed and scorecard types set EmitDefaultValue = false on some or all
 * members, so null or zero values there are left out of the output instead of written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EvdaDex.Classes
{
    /// <summary>
    /// Holds one game with both teams' names, images, rate and LAMBI fields, plus series, venue and
    /// location. Every member has IsRequired = false, so a deserializer accepts input where any of
    /// them is absent and leaves that property at its default: null for the strings, 0 for
    /// GAME_TIME, GAMEID, SERIESID and SUBSCRIPTION_STATUS.
    /// </summary>
    [DataContract]
    public class Games_LiveUpcomingCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String TEAM1 { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public String TEAM1_IMAGE { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public String TEAM1_RATE { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public String TEAM1_LAMBI { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public String TEAM2 { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public String TEAM2_IMAGE { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public String TEAM2_RATE { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public String TEAM2_LAMBI { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public String GAME_INFO { get; set; }

        /// <summary>
        /// GAME_TIME is an Int64 here but a String in the two schedule types, so values cannot be
        /// copied between them without conversion.
        /// </summary>
        [DataMember(IsRequired = false, Order = 10)]
        public Int64 GAME_TIME { get; set; }

        [DataMember(IsRequired = false, Order = 11)]
        public String GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public String SERIES_NAME { get; set; }

        [DataMember(IsRequired = false, Order = 13)]
        public String VENUE { get; set; }

        [DataMember(IsRequired = false, Order = 14)]
        public String CITY { get; set; }

        [DataMember(IsRequired = false, Order = 15)]
        public String COUNTRY { get; set; }

        [DataMember(IsRequired = false, Order = 16)]
        public Int32 GAMEID { get; set; }

        [DataMember(IsRequired = false, Order = 17)]
        public Int32 SERIESID { get; set; }

        [DataMember(IsRequired = false, Order = 18)]
        public String LIVE_ON_TEXT { get; set; }

        [DataMember(IsRequired = false, Order = 19)]
        public Int32 SUBSCRIPTION_STATUS { get; set; }
        
        /// <summary>
        /// Order 101 leaves a gap after 19, so members added with Orders 20 to 100 still serialize
        /// before this one. Within a contract, members sort by Order and then by name.
        /// </summary>
        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Carries the two teams and their images with SUBSCRIPTION_STATUS and the IMEI and UDID
    /// strings. Its Orders run from 1 to 7 whatever the Orders of same-named members in
    /// Games_LiveUpcomingCL, because ordering applies separately within each contract.
    /// </summary>
    [DataContract]
    public class Games_LiveTeamsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String TEAM1 { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public String TEAM1_IMAGE { get; set; }
        
        [DataMember(IsRequired = false, Order = 3)]
        public String TEAM2 { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public String TEAM2_IMAGE { get; set; }
        
        [DataMember(IsRequired = false, Order = 5)]
        public Int32 SUBSCRIPTION_STATUS { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public String IMEI { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public String UDID { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }
    
    /// <summary>
    /// Wraps a list of childclasses.Games_NewsListCL items with the game's info, time and type.
    /// EmitDefaultValue keeps its default of true here, so a null NEWS_LIST is still written, as a
    /// nil element, not omitted.
    /// </summary>
    [DataContract]
    public class Games_NewsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public List<childclasses.Games_NewsListCL> NEWS_LIST { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public String GAME_INFO { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public Int64 GAME_TIME { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public String GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// The wrapper is named Point_TableCL while its row type is childclasses.Points_TableCL. These
    /// are two distinct contract names, so renaming either one changes what clients see on the
    /// wire.
    /// </summary>
    [DataContract]
    public class Point_TableCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String SERIES_NAME { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public List<childclasses.Points_TableCL> POINTS_TABLE { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Combines three independent lists for one screen with a subscription status. An empty list
    /// and a null list serialize differently, as an empty element versus a nil element, so clients
    /// may see either shape.
    /// </summary>
    [DataContract]
    public class Home_ScreenCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public List<childclasses.Home_NextGamesListCL> NEXT_GAMES { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public List<childclasses.Home_GamesListCL> GAMES { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public List<childclasses.Home_NewsListCL> NEWS { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public Int32 SUBSCRIPTION_STATUS { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Holds a single list of childclasses.Games_MOSListCL items plus SERVER_DATETIME, which
    /// follows the list because its Order is higher.
    /// </summary>
    [DataContract]
    public class Game_MOSCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public List<childclasses.Games_MOSListCL> MOS { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// TEAM1 and TEAM2 use two separate childclasses types, not one shared team type, so the two
    /// sides can diverge in shape. Changing one does not change the other.
    /// </summary>
    [DataContract]
    public class Game_SquadsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String GAME_INFO { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public Int64 GAME_TIME { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public String GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public childclasses.Games_TEAM1CL TEAM1 { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public childclasses.Games_TEAM2CL TEAM2 { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// DOB is an Int64 like the time fields elsewhere, while every rank value is a String and may
    /// be null. The plain, _BL and _AL rank groups each have TEST, ODI and T20 forms, nine members
    /// in all, followed by the batting and bowling lists at Orders 19 and 20.
    /// </summary>
    [DataContract]
    public class Player_InfoCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String PNAME { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public String PIMAGE { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public Int64 DOB { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public String BIRTH_PLACE { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public String HEIGHT { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public String PROLE { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public String BATTING_STYLE { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public String BOWLING_STYLE { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public String COUNTRY { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public String ICCRANK_TEST { get; set; }

        [DataMember(IsRequired = false, Order = 11)]
        public String ICCRANK_ODI { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public String ICCRANK_T20 { get; set; }

        [DataMember(IsRequired = false, Order = 13)]
        public String ICCRANK_TEST_BL { get; set; }

        [DataMember(IsRequired = false, Order = 14)]
        public String ICCRANK_ODI_BL { get; set; }

        [DataMember(IsRequired = false, Order = 15)]
        public String ICCRANK_T20_BL { get; set; }

        [DataMember(IsRequired = false, Order = 16)]
        public String ICCRANK_TEST_AL { get; set; }

        [DataMember(IsRequired = false, Order = 17)]
        public String ICCRANK_ODI_AL { get; set; }

        [DataMember(IsRequired = false, Order = 18)]
        public String ICCRANK_T20_AL { get; set; }

        [DataMember(IsRequired = false, Order = 19)]
        public List<childclasses.Player_BattingListCL> BATTING_LIST { get; set; }

        [DataMember(IsRequired = false, Order = 20)]
        public List<childclasses.Player_BowlingListCL> BOWLING_LIST { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Names one player with image and team. Only these three members and SERVER_DATETIME are
    /// serialized, in that order.
    /// </summary>
    [DataContract]
    public class Game_MOMCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String PNAME { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public String PIMAGE { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public String TEAM_NAME { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Repeats the game info, time and type header used by several wrappers and adds LIVE_ON as a
    /// single string.
    /// </summary>
    [DataContract]
    public class Live_OnCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String GAME_INFO { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public Int64 GAME_TIME { get; set; }
        
        [DataMember(IsRequired = false, Order = 3)]
        public String GAME_TYPE { get; set; }
        
        [DataMember(IsRequired = false, Order = 4)]
        public String LIVE_ON { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Flat match detail record. TOSS, UMPIRES, THIRD_UMPIRE, REFEREE and COMMENTS are plain
    /// strings with no structure enforced here, and every member may be absent on input.
    /// </summary>
    [DataContract]
    public class Game_InfoCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String GAME_INFO { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public String SERIES_NAME { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public String VENUE { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public String CITY { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public String COUNTRY { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public Int64 GAME_TIME { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public String GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public String TOSS { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public String UMPIRES { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public String THIRD_UMPIRE { get; set; }

        [DataMember(IsRequired = false, Order = 11)]
        public String REFEREE { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public String COMMENTS { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Holds only the prediction list and SERVER_DATETIME. A null PREDICTION_LIST is written as a
    /// nil element because EmitDefaultValue is not turned off.
    /// </summary>
    [DataContract]
    public class Games_PredictionCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public List<childclasses.Games_PredictionListCL> PREDICTION_LIST { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Pairs the fancy-odds list with GAME_TIME at Order 2, so in the output the list comes first,
    /// then the time, then SERVER_DATETIME.
    /// </summary>
    [DataContract]
    public class Games_FancyOddsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public List<childclasses.Games_FancyOddsListCL> FANCY_ODDS_LIST { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public Int64 GAME_TIME { get; set; }

        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// All odds values are carried as strings and are not parsed in this type. TEAM3_ODDS1 and
    /// TEAM3_ODDS2 sit at Orders 13 and 14, after GAME_TYPE, so in serialized output they come
    /// after the game fields, not beside the other odds.
    /// </summary>
    [DataContract]
    public class Games_OddsCL
    {
        [DataMember(IsRequired = false, Order = 1)]
        public String TEAM1 { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public String TEAM1_IMAGE { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public String TEAM2 { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public String TEAM2_IMAGE { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public String TEAM1_ODDS1 { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public String TEAM1_ODDS2 { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public String TEAM2_ODDS1 { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public String TEAM2_ODDS2 { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public String FAV_TEAM { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public Int64 GAME_TIME { get; set; }
        
        [DataMember(IsRequired = false, Order = 11)]
        public String GAME_INFO { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public String GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, Order = 13)]
        public String TEAM3_ODDS1 { get; set; }

        [DataMember(IsRequired = false, Order = 14)]
        public String TEAM3_ODDS2 { get; set; }
        
        [DataMember(IsRequired = false, Order = 101)]
        public Int64 SERVER_DATETIME { get; set; }
    }

    /// <summary>
    /// Sets no EmitDefaultValue, so every member is written, including a GAMEID of 0 and null
    /// strings. GAME_START_DATE is an Int64 here but a String in CLS_Games_Schedules, while
    /// GAME_TIME is a String in both. There is no Order 5; gaps are allowed because Order values
    /// only need to sort.
    /// </summary>
    [DataContract]
    public class CLS_Games_SchedulesV1
    {
        [DataMember(IsRequired = false, Order = 1)]
        public Int32 GAMEID { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public String GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public Int64 GAME_START_DATE { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public String TEAM1 { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public String TEAM2 { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public String VENUE { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public String CITY { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public String COUNTRY { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public String GAME_INFO { get; set; }

        [DataMember(IsRequired = false, Order = 11)]
        public String GAME_DATE { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public String GAME_TIME { get; set; }
        
        [DataMember(IsRequired = false, Order = 13)]
        public Int32 SERIESID { get; set; }

        [DataMember(IsRequired = false, Order = 14)]
        public String SERIES_NAME { get; set; }
    }

    /// <summary>
    /// Every member sets EmitDefaultValue = false, so a GAMEID of 0 and any null string are omitted
    /// from the output. A reader must therefore treat a missing GAMEID as 0 and a missing string as
    /// null. The member layout matches CLS_Games_SchedulesV1 apart from GAME_START_DATE being a
    /// String here and the added _MSG and _Error.
    /// </summary>
    [DataContract]
    public class CLS_Games_Schedules
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1)]
        public Int32 GAMEID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 2)]
        public String GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 3)]
        public String GAME_START_DATE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 4)]
        public String TEAM1 { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 6)]
        public String TEAM2 { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 7)]
        public String VENUE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 8)]
        public String CITY { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 9)]
        public String COUNTRY { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 10)]
        public String GAME_INFO { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 11)]
        public String GAME_DATE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 12)]
        public String GAME_TIME { get; set; }

        /// <summary>
        /// _MSG has Order 13, after all the game fields, and is written only when it is not null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 13)]
        public String _MSG { get; set; }

        /// <summary>
        /// _Error has no Order, so it keeps the default and is written first: members without an
        /// explicit Order come before all ordered ones, sorted by name. For example, a record with
        /// only GAMEID = 7 and _Error = "x" set serializes _Error and then GAMEID.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public String _Error { get; set; }
    }

    /// <summary>
    /// Holds one feed entry. Because of EmitDefaultValue = false, a FEEDID of 0 and any null string
    /// are dropped from the output. FEED_DATE and FEED_TIME are separate strings, not one
    /// timestamp.
    /// </summary>
    [DataContract]
    public class CLS_Live_Feeds
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1)]
        public int FEEDID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 2)]
        public String FEEDS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 3)]
        public String FEED_DATE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 4)]
        public String FEED_TIME { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 5)]
        public String _MSG { get; set; }

        /// <summary>
        /// Like _Error in CLS_Games_Schedules, this has no Order and is serialized before FEEDID,
        /// and only when it is not null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public String _Error { get; set; }
    }

    /// <summary>
    /// Only SCOREID, GAMEID, GAME_TYPE and INNING use EmitDefaultValue = false. From COMMENTS
    /// onward, null strings are written as nil elements, so one record mixes omitted and explicitly
    /// empty members. It has no SERVER_DATETIME, unlike the wrapper types.
    /// </summary>
    [DataContract]
    public class CLS_Scorecardsv1
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1)]
        public int SCOREID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 2)]
        public int GAMEID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 3)]
        public String GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 4)]
        public String INNING { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public String COMMENTS { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public String TEAM_NAME { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public String SCORE_OVER { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public String MATCH_INFO { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public String WON_BY { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public String BT_EXTRAS { get; set; }

        [DataMember(IsRequired = false, Order = 11)]
        public String BT_EXTRAS_RUN { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public String BT_TOTAL { get; set; }

        [DataMember(IsRequired = false, Order = 13)]
        public String BT_TOTAL_RUN { get; set; }

        [DataMember(IsRequired = false, Order = 14)]
        public String BT_TOTAL_RR { get; set; }

        /// <summary>
        /// DISPLAYORDER is written even when 0, because EmitDefaultValue keeps its default here. On
        /// input it becomes 0 when absent, since IsRequired is false.
        /// </summary>
        [DataMember(IsRequired = false, Order = 15)]
        public Int32 DISPLAYORDER { get; set; }

        /// <summary>
        /// Nests a list of childclasses.Players_PlayCL items as the last member. A null list is
        /// written as a nil element, and an empty list as an empty one.
        /// </summary>
        [DataMember(IsRequired = false, Order = 16)] 
        public List<childclasses.Players_PlayCL> PLAYER_PLAY { get; set; }
    }
}
