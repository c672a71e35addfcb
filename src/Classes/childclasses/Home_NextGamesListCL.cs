/*
 * Declares data-contract shapes for serializers built on DataContractSerializer, carrying rows for
 * games, news, squads, player statistics, scorecards and subscription payments. No type holds
 * logic: each class is a set of public auto-properties, and only the two team classes nest another
 * type, a List of SquadsListCL. Every member is marked IsRequired = false and EmitDefaultValue =
 * true. On write, null strings, zero numbers and false flags still appear in the output; on read,
 * an absent member keeps its CLR default. No DataContract or DataMember sets a Name, so class and
 * property names are the wire names, and renaming one changes the serialized contract.
 */
using System.Collections.Generic;
using System.Web;
using System.Runtime.Serialization;

namespace EvdaDex.Classes.childclasses
{
    /// <summary>
    /// Members are written in ascending Order. Order 5 is skipped here, so TEAM2 follows TEAM1 with
    /// nothing between them. The serializer only sorts by these numbers, so the gap reserves no
    /// slot. A new member given Order 5 would land between TEAM1 and TEAM2.
    /// </summary>
    [DataContract]
    public class Home_NextGamesListCL
    {
        /// <summary>
        /// GAMEID and SERIESID are plain ints that nothing here ties to any other object. Because
        /// defaults are emitted, an unset id is written as 0 rather than left out.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public int GAMEID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string GAME_TYPE { get; set; }

        /// <summary>
        /// GAME_TIME is a 64-bit integer rather than a DateTime, so the serializer passes the
        /// number through unchanged. Any conversion to or from a date happens in the code that
        /// fills or reads this row.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public long GAME_TIME { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string TEAM1 { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public string TEAM2 { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 7)]
        public string VENUE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 8)]
        public string CITY { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 9)]
        public string COUNTRY { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 10)]
        public string GAME_INFO { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 11)]
        public int SERIESID { get; set; }
    }

    /// <summary>
    /// Has the same members, types and Order values as Home_NextGamesListCL, including the skipped
    /// Order 5. The contract name comes from the class name, though, so in XML output the two
    /// produce differently named root and collection elements. A payload written as one type will
    /// not load as the other.
    /// </summary>
    [DataContract]
    public class Home_GamesListCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public int GAMEID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string GAME_TYPE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public long GAME_TIME { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string TEAM1 { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public string TEAM2 { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 7)]
        public string VENUE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 8)]
        public string CITY { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 9)]
        public string COUNTRY { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 10)]
        public string GAME_INFO { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 11)]
        public int SERIESID { get; set; }
    }

    /// <summary>
    /// A news row whose only numeric fields are the int id and NDATE. Every other member is text
    /// and passes through as given.
    /// </summary>
    [DataContract]
    public class Home_NewsListCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public int NEWSID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string NTITLE { get; set; }

        /// <summary>
        /// NDATE is stored as a long like the other time fields here, and it is written as 0 when
        /// never set.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public long NDATE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string NS_DESC { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 5)]
        public string IMAGEFILE { get; set; }
    }

    /// <summary>
    /// Identifies the player and team by name text rather than by id. GAME_TYPE is a string, so
    /// whatever value the filler supplies is serialized as is.
    /// </summary>
    [DataContract]
    public class Games_MOSListCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string PNAME { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string PIMAGE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public string TEAM_NAME { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string GAME_TYPE { get; set; }
    }

    /// <summary>
    /// Pairs a team name with its squad; the team name member is called TEAM1 and is carried on the
    /// wire under that name.
    /// </summary>
    [DataContract]
    public class Games_TEAM1CL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string TEAM1 { get; set; }

        /// <summary>
        /// SQUAD_LIST is not initialised by the class, so it stays null until assigned. With
        /// EmitDefaultValue = true, a null list is still written as a nil member rather than
        /// omitted, so readers should expect either null or a list, possibly empty.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public List<SquadsListCL> SQUAD_LIST { get; set; }
    }

    /// <summary>
    /// Shaped like Games_TEAM1CL, except the name member is TEAM2. The two serialize under
    /// different member names, and a consumer has to read the one matching the type it received.
    /// </summary>
    [DataContract]
    public class Games_TEAM2CL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string TEAM2 { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public List<SquadsListCL> SQUAD_LIST { get; set; }
    }


    /// <summary>
    /// One squad entry, used as the element type of SQUAD_LIST in both team classes.
    /// </summary>
    [DataContract]
    public class SquadsListCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string PNAME { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string PIMAGE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public string BATTING_STYLE { get; set; }

        /// <summary>
        /// CAPTAIN, WICKET_KEEPER and PROBABLEXI are independent bools, and no check ties them
        /// together. Because defaults are emitted, false values appear explicitly in the output.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public bool CAPTAIN { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 5)]
        public bool WICKET_KEEPER { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public bool PROBABLEXI { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 7)]
        public string PROLE { get; set; }
    }
    /// <summary>
    /// Every value in this row, including counts, is a string. Values travel exactly as formatted
    /// by whoever fills them, and serialization does no numeric conversion or validation.
    /// </summary>
    [DataContract]
    public class Player_BattingListCL
    {

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string GAMETYPE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string MATCH { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public string INNS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string NO { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 5)]
        public string RUNS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public string HS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 7)]
        public string AVG { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 8)]
        public string BF { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 9)]
        public string SR { get; set; }

        /// <summary>
        /// These count members carry a B_ prefix. Since DataMember sets no Name, the prefix is also
        /// part of the serialized member name that consumers must match.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 10)]
        public string B_100S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 11)]
        public string B_200S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 12)]
        public string B_300S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 13)]
        public string B_400S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 14)]
        public string B_50S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 15)]
        public string B_30S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 16)]
        public string B_4S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 17)]
        public string B_6S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 18)]
        public string CATCHES { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 19)]
        public string STUMPS { get; set; }

    }

    /// <summary>
    /// Also string-only. It shares the names GAMETYPE, MATCH, INNS, RUNS, AVG and SR with
    /// Player_BattingListCL, but it is a separate contract with different members at most Order
    /// positions.
    /// </summary>
    [DataContract]
    public class Player_BowlingListCL
    {

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string GAMETYPE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string MATCH { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public string INNS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string BALLS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 5)]
        public string RUNS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public string WICKETS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 7)]
        public string MAIDENS { get; set; }

        /// <summary>
        /// BBI and BBM are kept as strings like every other member here, so any formatting inside
        /// those values is preserved untouched.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 8)]
        public string BBI { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 9)]
        public string BBM { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 10)]
        public string AVG { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 11)]
        public string ECON { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 12)]
        public string SR { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 13)]
        public string B_4W { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 14)]
        public string B_5W { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 15)]
        public string B_10W { get; set; }

    }

    /// <summary>
    /// Pairs free text with a numeric creation stamp. CREATED_DATE is a long like the other time
    /// fields and is written as 0 when never set.
    /// </summary>
    [DataContract]
    public class Games_PredictionListCL
    {

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string PREDICTION { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public long CREATED_DATE { get; set; }

    }

    /// <summary>
    /// Laid out exactly like Games_PredictionListCL, except the text member is FANCY_ODDS, so each
    /// type serializes under its own member name.
    /// </summary>
    [DataContract]
    public class Games_FancyOddsListCL
    {

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string FANCY_ODDS { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public long CREATED_DATE { get; set; }

    }


    /// <summary>
    /// A combined scorecard row holding the members of BT_PlayerCL at Orders 1–7, BL_PlayerCL at
    /// 8–13 and FL_PlayerCL at 14–16. Each split class numbers its members from 1, so copying
    /// between the combined and split shapes has to map properties by name, not by Order position.
    /// </summary>
    [DataContract]
    public class Players_PlayCL
    {

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string BT_PLAYER { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string BT_INFO { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public string BT_RUN { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string BT_BOWL { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 5)]
        public string BT_4S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public string BT_6S { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 7)]
        public string BT_SR { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 8)]
        public string BL_PLAYER { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 9)]
        public string BL_OVER { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 10)]
        public string BL_MAIDAN { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 11)]
        public string BL_RUN { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 12)]
        public string BL_WICKET { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 13)]
        public string BL_ECO { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 14)]
        public string FALL_PLAYER { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 15)]
        public string FALL_SCORE { get; set; }

        /// <summary>
        /// PLAY_TYPE is a short here and in FL_PlayerCL. These classes attach no meaning to its
        /// values, and 0 is written when it is unset.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 16)]
        public short PLAY_TYPE { get; set; }

    }


    /// <summary>
    /// Uses the same seven member names, types and relative order as Orders 1–7 of Players_PlayCL.
    /// A value copied across keeps the same member name on the wire.
    /// </summary>
    [DataContract]
    public class BT_PlayerCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string BT_PLAYER { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string BT_INFO { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public string BT_RUN { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string BT_BOWL { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 5)]
        public string BT_4S { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public string BT_6S { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 7)]
        public string BT_SR { get; set; }

    }

    /// <summary>
    /// Holds the six members that sit at Orders 8–13 in Players_PlayCL, renumbered from 1. For
    /// example, BL_OVER is Order 9 there and Order 2 here.
    /// </summary>
    [DataContract]
    public class BL_PlayerCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string BL_PLAYER { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string BL_OVER { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public string BL_MAIDAN { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 4)]
        public string BL_RUN { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 5)]
        public string BL_WICKET { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public string BL_ECO { get; set; }

    }

    /// <summary>
    /// Holds the last three members of Players_PlayCL (Orders 14–16), renumbered 1–3, including the
    /// short PLAY_TYPE.
    /// </summary>
    [DataContract]
    public class FL_PlayerCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public string FALL_PLAYER { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public string FALL_SCORE { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public short PLAY_TYPE { get; set; }

    }

    /// <summary>
    /// Orders 4 and 5 are skipped between PAYDATE and PAYENDDATE. Only relative order matters to
    /// the serializer, so this changes nothing on the wire. A member later given Order 4 or 5 would
    /// be written between the two dates.
    /// </summary>
    [DataContract]
    public class User_SubscriptionPaymentsListCL
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 1)]
        public int PAYMENTID { get; set; }

        /// <summary>
        /// PAYAMOUNT is a double, and PAYDATE and PAYENDDATE are longs. With defaults emitted, an
        /// unset payment row serializes 0 for each of them rather than leaving them out.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 2)]
        public double PAYAMOUNT { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 3)]
        public long PAYDATE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 6)]
        public long PAYENDDATE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 7)]
        public string TRANSACTIONID { get; set; }


        /// <summary>
        /// PAYSTATUS is free text and PACKAGE_TITLE is plain text; this class neither restricts nor
        /// checks their values.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 8)]
        public string PAYSTATUS { get; set; }

        /// <summary>
        /// ACTIVE is stored separately from PAYSTATUS and the dates, and nothing in this class
        /// keeps them consistent with one another.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 9)]
        public bool ACTIVE { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true, Order = 10)]
        public string PACKAGE_TITLE { get; set; }

    }
}
