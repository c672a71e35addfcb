/*
 * Serves a group of read-only web operations for cricket game, series, player, squad, score and
 * news data. Each operation sends a procedure name and a Hashtable of "@"-named parameters to
 * objDb.senddataset_SP, and the parameters always include an @MODE value that picks the query
 * variant. It then reads the returned DataSet's tables by position and copies their cells into a
 * response model. Along the way it HTML-decodes text, turns stored file names into URLs using
 * app-setting prefixes, and converts times through Classes.Common helpers. Most operations first
 * compare the caller's user agent with the "User-Agent" app setting. Many report their outcome
 * through the captured WebOperationContext status code: 401 on a mismatch, 209 when the main table
 * is empty, and 500 with a log entry on an exception. The two plain list methods report their
 * outcome inside the list items instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Net;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Web;
using DevTrends.WCFDataAnnotations;
using log4net;

namespace EvdaDex
{
    /// <summary>
    /// PerCall instancing makes WCF create a new Games object for each request, so the instance
    /// fields below (the database helper, the parameter table and the captured context) are never
    /// shared between concurrent requests. The attributes also allow ASP.NET compatibility mode and
    /// attach the DevTrends data-annotations validation behaviour to the service.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ValidateDataAnnotationsBehavior]
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.PerCall)]
    public class Games : IGames
    {
        /// <summary>
        /// One database helper per instance, and so per request. Every method sends its query
        /// through its senddataset_SP. Some methods also pass values through its
        /// SubscriptionStatus_Cases or Game_Type helpers before using them.
        /// </summary>
        Classes.DBFunctions objDb = new Classes.DBFunctions();
        Hashtable parameters = new Hashtable();
        /// <summary>
        /// Captured when the instance is constructed, which with per-call instancing happens once
        /// per request. Every method writes its 401, 209 or 500 outcome through
        /// ctx.OutgoingResponse.StatusCode.
        /// </summary>
        WebOperationContext ctx = WebOperationContext.Current;
        /// <summary>
        /// Static, so one logger named "ErrorLog" is shared by all instances. Each entry is
        /// prefixed with "Games.svc/" and the method name, so log lines can be matched to their
        /// operation.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("ErrorLog");

        /// <summary>
        /// Returns the first live or upcoming feed row for the calling registration, with teams,
        /// rates, images, venue and series details. It also returns the subscription status taken
        /// from the second result table.
        /// </summary>
        public Classes.Games_LiveUpcomingCL Games_LiveUpcoming()
        {
            // Configure() with no arguments loads the log4net settings from the application's
            // configuration file. It runs at the start of the call, before this method can log
            // anything.
            log4net.Config.XmlConfigurator.Configure();
            Classes.Games_LiveUpcomingCL Model = new Classes.Games_LiveUpcomingCL();
            // The user agent returned by Classes.Common.USER_AGENT() must equal the "User-Agent"
            // app setting exactly, because string != is an ordinal, case-sensitive comparison;
            // otherwise the method returns an empty model with 401. This check sits before the
            // try, so an exception here (for example if the setting is absent and ToString is
            // called on null) is not caught by this method's catch and does not become a 500.
            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
               ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
               return Model;
            }
            // The registration id is obtained before the try, so an exception from
            // Classes.Common.REG_HEADER() is neither logged nor mapped to 500 here. The id is sent
            // as @REGISTRATIONID.
            int REGID = Classes.Common.REG_HEADER();
            try
            {
                // Cleared first so that the table holds only this call's parameters. The same
                // procedure name serves several operations in this file (LIVE_UPCOMING,
                // LIVE_TEAMS, LIST_LIVE_FEEDS), and only the @MODE value tells them apart.
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@MODE", "LIVE_UPCOMING");
                // The result is read purely by table position: table 0 holds the feed row and
                // table 1 the subscription row. Every column name used below must exist in its
                // table, because DataRow's string indexer throws ArgumentException for an unknown
                // name, and the catch then turns that into a 500.
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_LIVE_FEEDS", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only row 0 is used, even if the query returns more rows. Text cells pass
                    // through HttpUtility.HtmlDecode, so a stored "&amp;" reaches the client as
                    // "&". A DBNull cell becomes "" through ToString().
                    Model.TEAM1 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM1"].ToString());
                    // A cell becomes a URL only when it holds a file name. An empty cell (DBNull
                    // also gives "") stays "". Otherwise the "teams" app setting is prefixed and
                    // "?alt=media" appended: prefix "P/" and cell "x.png" give
                    // "P/x.png?alt=media". No separator is inserted, so the setting must end with
                    // its own delimiter.
                    Model.TEAM1_IMAGE = ds.Tables[0].Rows[0]["TEAM1_IMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["teams"].ToString() + ds.Tables[0].Rows[0]["TEAM1_IMAGE"].ToString() + "?alt=media";
                    Model.TEAM1_RATE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM1_RATE"].ToString());
                    Model.TEAM1_LAMBI = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM1_LAMBI"].ToString());
                    Model.TEAM2 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM2"].ToString());                 
                    Model.TEAM2_IMAGE = ds.Tables[0].Rows[0]["TEAM2_IMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["teams"].ToString() + ds.Tables[0].Rows[0]["TEAM2_IMAGE"].ToString() + "?alt=media";
                    Model.TEAM2_RATE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM2_RATE"].ToString());
                    Model.TEAM2_LAMBI = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM2_LAMBI"].ToString());
                    Model.GAME_INFO = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["GAME_INFO"].ToString());
                    // The time cell goes through Convert.ToDateTime and then
                    // Classes.Common.GetUTCdatetime_custom_epoch. A DBNull time makes
                    // Convert.ToDateTime throw InvalidCastException, and the method ends in the
                    // catch with 500, keeping the fields already set above.
                    Model.GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[0]["GAME_TIME"]));
                    Model.GAME_TYPE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["GAME_TYPE"].ToString());
                    Model.SERIES_NAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["SERIES_NAME"].ToString());         
                    Model.VENUE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["VENUE"].ToString());
                    Model.CITY = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["CITY"].ToString());
                    Model.COUNTRY = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["COUNTRY"].ToString());
                    // IDs are parsed from their string form, so an empty or non-numeric cell
                    // throws FormatException and is reported as 500.
                    Model.GAMEID = Convert.ToInt32(ds.Tables[0].Rows[0]["GAMEID"].ToString());
                    Model.SERIESID = Convert.ToInt32(ds.Tables[0].Rows[0]["SERIESID"].ToString());

                    Model.LIVE_ON_TEXT = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["LIVE_ON_TEXT"].ToString());
                }
                // Table 1 is indexed whether or not table 0 had rows. If the result holds only one
                // table, Tables[1] throws and the call ends in the catch.
                if (ds.Tables[1].Rows.Count > 0)
                {
                    Model.SUBSCRIPTION_STATUS = objDb.SubscriptionStatus_Cases(ds.Tables[1].Rows[0]["SUBSCRIPTION_STATUS"].ToString());
                }
                // Server time is stamped before the empty check below, so a 209 response still
                // carries SERVER_DATETIME and any subscription status read from table 1.
                Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();

                if (ds.Tables[0].Rows.Count == 0)
               {
                   // An empty feed table is signalled with status 209, cast from int because
                   // HttpStatusCode has no named member for it. The model is still returned as the
                   // response body.
                   ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                   return Model;
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try ends here. The status becomes 500, one error entry
                // with message and stack trace is logged, and the model is returned holding
                // whatever fields were set before the failure. Callers must therefore read the
                // status code rather than infer failure from empty fields.
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Games_LiveUpcoming: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Uses the same gate and procedure as Games_LiveUpcoming, but with MODE LIVE_TEAMS. It
        /// reads team names and images from table 0, subscription status from table 1, and the IMEI
        /// and UDID columns from table 2.
        /// </summary>
        public Classes.Games_LiveTeamsCL Games_LiveTeams()
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Games_LiveTeamsCL Model = new Classes.Games_LiveTeamsCL();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            int REGID = Classes.Common.REG_HEADER();
            try
            {
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@MODE", "LIVE_TEAMS");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_LIVE_FEEDS", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Model.TEAM1 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM1"].ToString());
                    // Team images here take their prefix from the "live_teams" setting, whereas
                    // Games_LiveUpcoming and Games_Odds use "teams". The empty-cell rule is the
                    // same.
                    Model.TEAM1_IMAGE = ds.Tables[0].Rows[0]["TEAM1_IMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["live_teams"].ToString() + ds.Tables[0].Rows[0]["TEAM1_IMAGE"].ToString() + "?alt=media";
                    Model.TEAM2 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM2"].ToString());
                    Model.TEAM2_IMAGE = ds.Tables[0].Rows[0]["TEAM2_IMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["live_teams"].ToString() + ds.Tables[0].Rows[0]["TEAM2_IMAGE"].ToString() + "?alt=media";
                }
                if (ds.Tables[1].Rows.Count > 0)
                {
                    Model.SUBSCRIPTION_STATUS = objDb.SubscriptionStatus_Cases(ds.Tables[1].Rows[0]["SUBSCRIPTION_STATUS"].ToString());
                }
                // Table 2 must exist, or the indexer throws and the call returns 500. An empty
                // table 0 sets no 209 in this method, so with no team row the fields keep their
                // defaults and the status keeps whatever value the response already had.
                if (ds.Tables[2].Rows.Count > 0)
                {
                    // IMEI and UDID are copied raw from table 2 row 0, without decoding or any
                    // other processing.
                    Model.IMEI = ds.Tables[2].Rows[0]["IMEI"].ToString();
                    Model.UDID = ds.Tables[2].Rows[0]["UDID"].ToString();
                }
                Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                           
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Games_LiveTeams: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Lists the news entries for one game using MODE GAME_NEWS of UDSP_SRC_SCORECARD. Each row
        /// of table 0 becomes one list entry, and row 0 of table 1 supplies the game's info, type
        /// and time. No registration id is sent; the game is chosen only by GAMEID.
        /// </summary>
        public Classes.Games_NewsCL Games_News(Classes.inputclasses.Games_NewsIN GAMES_NEWS)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Games_NewsCL Model = new Classes.Games_NewsCL();
            List<Classes.childclasses.Games_NewsListCL> NewsList = new List<Classes.childclasses.Games_NewsListCL>();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                // GAMES_NEWS is dereferenced inside the try, so a null request body raises
                // NullReferenceException and is reported as 500.
                parameters.Add("@GAMEID", GAMES_NEWS.GAMEID);
                parameters.Add("@MODE", "GAME_NEWS");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Rows are added in the order the procedure returns them; nothing here sorts
                    // or filters them.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        NewsList.Add(new Classes.childclasses.Games_NewsListCL
                        {
                            NTITLE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["NTITLE"].ToString()),
                            NDATE = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[i]["NDATE"])),
                            NS_DESC = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["NS_DESC"].ToString())
                        });
                    }
                    // Table 1 is read only when table 0 has rows, and its row 0 is assumed
                    // present. If table 1 is empty, the exception produces a 500 whose model
                    // already holds NEWS_LIST.
                    Model.NEWS_LIST = NewsList;
                    Model.GAME_INFO = HttpUtility.HtmlDecode(ds.Tables[1].Rows[0]["GAME_INFO"].ToString());
                    // GAME_TYPE is copied without HtmlDecode, unlike GAME_INFO on the line above.
                    Model.GAME_TYPE = ds.Tables[1].Rows[0]["GAME_TYPE"].ToString();
                    Model.GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[1].Rows[0]["GAME_TIME"]));
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    // With no news rows the response is 209 and an empty model. SERVER_DATETIME
                    // stays unset because it is stamped only on the success path.
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Games_News: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Builds a grouped points table for one series from three tables of MODE LIST_POINTTABLE.
        /// Table 0 lists the groups, table 1 lists the teams with their GROUPID, and table 2 holds
        /// statistics as one row per team and field, with the field name in FIELDS and the value in
        /// VALUES.
        /// </summary>
        public Classes.Point_TableCL Point_Table(Classes.inputclasses.Point_TableIN POINT_TABLE)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Point_TableCL Model = new Classes.Point_TableCL();
            List<Classes.childclasses.Points_TableCL> mTableList = new List<Classes.childclasses.Points_TableCL>();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                // The series is chosen only by the SERIESID of the request body; no registration
                // id is sent.
                parameters.Add("@SERIESID", POINT_TABLE.SERIESID);
                parameters.Add("@MODE", "LIST_POINTTABLE");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_GAMES", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Teams are joined to groups by comparing GROUPID as integers, scanning all of
                    // table 1 for each group. Stats are joined to teams by scanning all of table 2
                    // for each matching team, so the work grows as groups × teams × stat rows.
                    // Groups and teams keep their table order. A team whose GROUPID matches no
                    // group row is left out, and two group rows with the same GROUPID each receive
                    // the same teams.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        List<Classes.childclasses.Points_TeamsCL> mTeamList = new List<Classes.childclasses.Points_TeamsCL>();
                        for (int j = 0; j < ds.Tables[1].Rows.Count; j++)
                        {
                            if (Convert.ToInt32(ds.Tables[0].Rows[i]["GROUPID"].ToString()) == Convert.ToInt32(ds.Tables[1].Rows[j]["GROUPID"].ToString()))
                            {
                                // Each stat starts as "", so a field that table 2 lacks for a team
                                // is sent as an empty string rather than zero.
                                string PLAYED = "", WON = "", LOOSE = "", TIE = "", NO_RESULT = "", POINTS = "", NRR = "";
                                for (int k = 0; k < ds.Tables[2].Rows.Count; k++)
                                {
                                    if (Convert.ToInt32(ds.Tables[1].Rows[j]["TEAMID"].ToString()) == Convert.ToInt32(ds.Tables[2].Rows[k]["TEAMID"].ToString()))
                                    {
                                        // FIELDS is compared after ToLower(), so "Played" and
                                        // "PLAYED" both match, and the values stay strings. Every
                                        // check is a separate if, so a field repeated for the same
                                        // team keeps the last row's value: rows (7, "Won", "3")
                                        // and then (7, "won", "4") leave WON = "4". Field names
                                        // outside the seven listed are ignored.
                                        if (ds.Tables[2].Rows[k]["FIELDS"].ToString().ToLower() == "played")
                                        {
                                            PLAYED = ds.Tables[2].Rows[k]["VALUES"].ToString();
                                        }
                                        if (ds.Tables[2].Rows[k]["FIELDS"].ToString().ToLower() == "won")
                                        {
                                            WON = ds.Tables[2].Rows[k]["VALUES"].ToString();
                                        }
                                        if (ds.Tables[2].Rows[k]["FIELDS"].ToString().ToLower() == "loose")
                                        {
                                            LOOSE = ds.Tables[2].Rows[k]["VALUES"].ToString();
                                        }
                                        if (ds.Tables[2].Rows[k]["FIELDS"].ToString().ToLower() == "tie")
                                        {
                                            TIE = ds.Tables[2].Rows[k]["VALUES"].ToString();
                                        }
                                        if (ds.Tables[2].Rows[k]["FIELDS"].ToString().ToLower() == "no_result")
                                        {
                                            NO_RESULT = ds.Tables[2].Rows[k]["VALUES"].ToString();
                                        }
                                        if (ds.Tables[2].Rows[k]["FIELDS"].ToString().ToLower() == "points")
                                        {
                                            POINTS = ds.Tables[2].Rows[k]["VALUES"].ToString();
                                        }
                                        if (ds.Tables[2].Rows[k]["FIELDS"].ToString().ToLower() == "nrr")
                                        {
                                            NRR = ds.Tables[2].Rows[k]["VALUES"].ToString();
                                        }
                                    }
                                }
                                // TEAMID is parsed again here. A non-numeric TEAMID therefore
                                // fails either in the comparison above or here, and the call ends
                                // with 500.
                                mTeamList.Add(new Classes.childclasses.Points_TeamsCL
                                {
                                    TEAMID = Convert.ToInt32(ds.Tables[1].Rows[j]["TEAMID"].ToString()),
                                    TEAM_NAME = HttpUtility.HtmlDecode(ds.Tables[1].Rows[j]["TEAM_NAME"].ToString()),
                                    PLAYED = PLAYED,
                                    WON = WON,
                                    LOOSE = LOOSE,
                                    TIE = TIE,
                                    NO_RESULT = NO_RESULT,
                                    POINTS = POINTS,
                                    NRR = NRR
                                });
                            }
                        }
                        mTableList.Add(new Classes.childclasses.Points_TableCL
                        {
                            GROUP_NAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["GROUP_NAME"].ToString()),
                            TEAM = mTeamList
                        });
                    }
                    // SERIES_NAME comes from the first group row only; later group rows' values
                    // are not read.
                    Model.SERIES_NAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["SERIES_NAME"].ToString());
                    Model.POINTS_TABLE = mTableList;
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    // With no groups the response is 209 and an empty model, and tables 1 and 2
                    // are never read.
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Point_Table: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns the home screen data for the calling registration using MODE LISTS of
        /// UDSP_SRC_HOME. Table 0 gives the next games, table 1 a second games list with the same
        /// columns, table 2 news items with images, and row 0 of table 3 the subscription status.
        /// </summary>
        public Classes.Home_ScreenCL Home_Screen()
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Home_ScreenCL Model = new Classes.Home_ScreenCL();
            List<Classes.childclasses.Home_NextGamesListCL> _nextGames = new List<Classes.childclasses.Home_NextGamesListCL>();
            List<Classes.childclasses.Home_GamesListCL> _Games = new List<Classes.childclasses.Home_GamesListCL>();
            List<Classes.childclasses.Home_NewsListCL> _News = new List<Classes.childclasses.Home_NewsListCL>();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }

            int REGID = Classes.Common.REG_HEADER();
            try
            {
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@MODE", "LISTS");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_HOME", parameters);
                // Each list is filled only from its own table. An empty table leaves its list
                // empty instead of failing the call, and this method sets no 209 status anywhere.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Team, venue, city and info text is HTML-decoded, while GAME_TYPE and
                        // COUNTRY are copied as stored. GAMEID and SERIESID must parse as
                        // integers, or the whole call returns 500.
                        _nextGames.Add(new Classes.childclasses.Home_NextGamesListCL
                        {
                            GAMEID = Convert.ToInt32(ds.Tables[0].Rows[i]["GAMEID"].ToString()),
                            GAME_TYPE = ds.Tables[0].Rows[i]["GAME_TYPE"].ToString(),
                            GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[i]["GAME_TIME"])),
                            TEAM1 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["TEAM1"].ToString()),
                            TEAM2 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["TEAM2"].ToString()),
                            VENUE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["VENUE"].ToString()),
                            CITY = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["CITY"].ToString()),
                            COUNTRY = ds.Tables[0].Rows[i]["COUNTRY"].ToString(),
                            GAME_INFO = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["GAME_INFO"].ToString()),
                            SERIESID = Convert.ToInt32(ds.Tables[0].Rows[i]["SERIESID"].ToString())
                        });
                    }
                }
                if (ds.Tables[1].Rows.Count > 0)
                {
                    for (int j = 0; j < ds.Tables[1].Rows.Count; j++)
                    {
                        _Games.Add(new Classes.childclasses.Home_GamesListCL
                        {
                            GAMEID = Convert.ToInt32(ds.Tables[1].Rows[j]["GAMEID"].ToString()),
                            GAME_TYPE = ds.Tables[1].Rows[j]["GAME_TYPE"].ToString(),
                            GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[1].Rows[j]["GAME_TIME"])),
                            TEAM1 = HttpUtility.HtmlDecode(ds.Tables[1].Rows[j]["TEAM1"].ToString()),
                            TEAM2 = HttpUtility.HtmlDecode(ds.Tables[1].Rows[j]["TEAM2"].ToString()),
                            VENUE = HttpUtility.HtmlDecode(ds.Tables[1].Rows[j]["VENUE"].ToString()),
                            CITY = HttpUtility.HtmlDecode(ds.Tables[1].Rows[j]["CITY"].ToString()),
                            COUNTRY = ds.Tables[1].Rows[j]["COUNTRY"].ToString(),
                            GAME_INFO = HttpUtility.HtmlDecode(ds.Tables[1].Rows[j]["GAME_INFO"].ToString()),
                            SERIESID = Convert.ToInt32(ds.Tables[1].Rows[j]["SERIESID"].ToString())
                        });
                    }
                }
                // News images use the "news" setting as URL prefix, with the same empty-cell rule
                // as the team images. NDATE is converted the same way as game times.
                if (ds.Tables[2].Rows.Count > 0)
                {
                    for (int k = 0; k < ds.Tables[2].Rows.Count; k++)
                    {
                        _News.Add(new Classes.childclasses.Home_NewsListCL
                        {
                            NEWSID = Convert.ToInt32(ds.Tables[2].Rows[k]["NEWSID"].ToString()),
                            NTITLE = HttpUtility.HtmlDecode(ds.Tables[2].Rows[k]["NTITLE"].ToString()),
                            NDATE = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[2].Rows[k]["NDATE"])),
                            NS_DESC = HttpUtility.HtmlDecode(ds.Tables[2].Rows[k]["NS_DESC"].ToString()),
                            IMAGEFILE = ds.Tables[2].Rows[k]["IMAGEFILE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["news"].ToString() + ds.Tables[2].Rows[k]["IMAGEFILE"].ToString() + "?alt=media"
                        });
                    }
                }
                Model.NEXT_GAMES = _nextGames;
                Model.GAMES = _Games;
                Model.NEWS = _News;                
                // Row 0 of table 3 is read unconditionally after the three lists are assigned. If
                // the procedure returns no subscription row, the exception gives a 500 whose body
                // already contains the lists.
                Model.SUBSCRIPTION_STATUS = objDb.SubscriptionStatus_Cases(ds.Tables[3].Rows[0]["SUBSCRIPTION_STATUS"].ToString());
                Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Home_Screen: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Lists entries for one series using MODE MOS of UDSP_SRC_SCORECARD. Each row gives a
        /// player name, team, image and the type column, which is read here as "GAMETYPE" without
        /// the underscore that other reads use.
        /// </summary>
        public Classes.Game_MOSCL Game_MOS(Classes.inputclasses.Game_MOSIN GAME_MOS)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Game_MOSCL Model = new Classes.Game_MOSCL();
            List<Classes.childclasses.Games_MOSListCL> mMOSList = new List<Classes.childclasses.Games_MOSListCL>();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                parameters.Add("@SERIESID", GAME_MOS.SERIESID);
                parameters.Add("@MODE", "MOS");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Player images use the "players" setting as prefix. A row with an empty
                        // PIMAGE gets "" rather than a bare prefix.
                        mMOSList.Add(new Classes.childclasses.Games_MOSListCL
                        {
                            PNAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["PNAME"].ToString()),
                            TEAM_NAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["TEAM_NAME"].ToString()),
                            PIMAGE = ds.Tables[0].Rows[i]["PIMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["players"].ToString() + ds.Tables[0].Rows[i]["PIMAGE"].ToString() + "?alt=media",
                            GAME_TYPE = ds.Tables[0].Rows[i]["GAMETYPE"].ToString()
                        });
                    }
                    Model.MOS = mMOSList;
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    // No rows gives 209 and an empty model without SERVER_DATETIME.
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Game_MOS: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns both teams' squads for one game. Row 0 of table 0 names the two teams and gives
        /// the game details, and each row of table 1 is a player who is sorted into a squad by
        /// comparing its TEAM_NAME with those two names.
        /// </summary>
        public Classes.Game_SquadsCL Game_Squad(Classes.inputclasses.Game_SquadsIN GAME_SQUADS)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Game_SquadsCL Model = new Classes.Game_SquadsCL();
            // Both team objects are created up front and attached to the model even when table 1
            // is empty. The response then carries the team names, with SQUAD_LIST left at its
            // default value.
            Classes.childclasses.Games_TEAM1CL Team1 = new Classes.childclasses.Games_TEAM1CL();
            Classes.childclasses.Games_TEAM2CL Team2 = new Classes.childclasses.Games_TEAM2CL();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                // Squads are looked up by GAMEID in UDSP_SRC_PLAYERS, the same procedure that
                // Player_Info queries by PLAYERID under another MODE.
                parameters.Add("@GAMEID", GAME_SQUADS.GAMEID);
                parameters.Add("@MODE", "SQUADS");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_PLAYERS", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Game details come from row 0 of table 0 only. Its TEAM1 and TEAM2 values
                    // also serve as the keys for splitting the players below.
                    Model.GAME_INFO = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["GAME_INFO"].ToString());
                    Model.GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[0]["GAME_TIME"]));
                    Model.GAME_TYPE = ds.Tables[0].Rows[0]["GAME_TYPE"].ToString();
                    Team1.TEAM1 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM1"].ToString());
                    Team2.TEAM2 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM2"].ToString());
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        List<Classes.childclasses.SquadsListCL> _Squadlist1 = new List<Classes.childclasses.SquadsListCL>();
                        List<Classes.childclasses.SquadsListCL> _Squadlist2 = new List<Classes.childclasses.SquadsListCL>();
                        for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                        {
                            // Both raw strings are lowercased before HtmlDecode, so the match
                            // ignores case in the stored text. Entities decode after lowering, so
                            // "A&amp;B" and "a&amp;b" both become "a&b". The two team checks are
                            // independent ifs: a player whose team matches neither name is
                            // dropped, and if both team names are equal, a matching player appears
                            // in both squads.
                            if (HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM1"].ToString().ToLower()) == HttpUtility.HtmlDecode(ds.Tables[1].Rows[i]["TEAM_NAME"].ToString().ToLower()))
                            {
                                // CAPTAIN, WICKET_KEEPER and PROBABLEXI go through
                                // Convert.ToBoolean on the raw cell. It accepts a boolean, a
                                // number (non-zero is true) or the text "True"/"False". A DBNull
                                // or other text throws, and the call ends with 500.
                                _Squadlist1.Add(new Classes.childclasses.SquadsListCL
                                {
                                    PNAME = HttpUtility.HtmlDecode(ds.Tables[1].Rows[i]["PNAME"].ToString()),
                                    PIMAGE = ds.Tables[1].Rows[i]["PIMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["players"].ToString() + ds.Tables[1].Rows[i]["PIMAGE"].ToString() + "?alt=media",
                                    BATTING_STYLE = ds.Tables[1].Rows[i]["BATTING_STYLE"].ToString(),
                                    CAPTAIN = Convert.ToBoolean(ds.Tables[1].Rows[i]["CAPTAIN"]),
                                    WICKET_KEEPER = Convert.ToBoolean(ds.Tables[1].Rows[i]["WICKET_KEEPER"]),
                                    PROBABLEXI = Convert.ToBoolean(ds.Tables[1].Rows[i]["PROBABLEXI"]),
                                    PROLE = ds.Tables[1].Rows[i]["PROLE"].ToString()
                                });
                            }
                            // The same list instance is attached to Team1 on every pass, so
                            // players added in later iterations are still part of the attached
                            // list.
                            Team1.SQUAD_LIST = _Squadlist1;
                            if (HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM2"].ToString().ToLower()) == HttpUtility.HtmlDecode(ds.Tables[1].Rows[i]["TEAM_NAME"].ToString().ToLower()))
                            {
                                _Squadlist2.Add(new Classes.childclasses.SquadsListCL
                                {
                                    PNAME = HttpUtility.HtmlDecode(ds.Tables[1].Rows[i]["PNAME"].ToString()),
                                    PIMAGE = ds.Tables[1].Rows[i]["PIMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["players"].ToString() + ds.Tables[1].Rows[i]["PIMAGE"].ToString() + "?alt=media",
                                    BATTING_STYLE = ds.Tables[1].Rows[i]["BATTING_STYLE"].ToString(),
                                    CAPTAIN = Convert.ToBoolean(ds.Tables[1].Rows[i]["CAPTAIN"]),
                                    WICKET_KEEPER = Convert.ToBoolean(ds.Tables[1].Rows[i]["WICKET_KEEPER"]),
                                    PROBABLEXI = Convert.ToBoolean(ds.Tables[1].Rows[i]["PROBABLEXI"]),
                                    PROLE = ds.Tables[1].Rows[i]["PROLE"].ToString()
                                });
                            }
                            Team2.SQUAD_LIST = _Squadlist2;
                        }
                    }
                    // The team objects are attached after the loop, so they are complete when the
                    // model is returned on the success path.
                    Model.TEAM1 = Team1;
                    Model.TEAM2 = Team2;
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();

                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Game_Squad: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns one player's profile with career rows using MODE PLAYER_INFO. Row 0 of table 0
        /// holds the profile, table 1 holds batting rows and table 2 holds bowling rows; the two
        /// lists keep table order.
        /// </summary>
        public Classes.Player_InfoCL Player_Info(Classes.inputclasses.Player_InfoIN PLAYER_INFO)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Player_InfoCL Model = new Classes.Player_InfoCL();
            List<Classes.childclasses.Player_BattingListCL> PBList = new List<Classes.childclasses.Player_BattingListCL>();
            List<Classes.childclasses.Player_BowlingListCL> PBLList = new List<Classes.childclasses.Player_BowlingListCL>();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                parameters.Add("@PLAYERID", PLAYER_INFO.PLAYERID);
                parameters.Add("@MODE", "PLAYER_INFO");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_PLAYERS", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Name and image are set before the lists are built, while the rest of the
                    // profile and both lists are assigned only afterwards. An exception while
                    // building the lists or converting DOB therefore returns a 500 model holding
                    // just PNAME and PIMAGE.
                    Model.PNAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["PNAME"].ToString());
                    Model.PIMAGE = ds.Tables[0].Rows[0]["PIMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["players"].ToString() + ds.Tables[0].Rows[0]["PIMAGE"].ToString() + "?alt=media";

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                        {
                            // Every statistic is copied as a string without parsing, so whatever
                            // text the procedure returns passes through unchanged, and DBNull
                            // becomes "". Columns whose names start with a digit, such as "100S"
                            // and "4S", map to B_-prefixed properties, since C# identifiers cannot
                            // begin with a digit.
                            PBList.Add(new Classes.childclasses.Player_BattingListCL
                            {
                                GAMETYPE = ds.Tables[1].Rows[i]["GAMETYPE"].ToString(),
                                MATCH = ds.Tables[1].Rows[i]["MATCH"].ToString(),
                                INNS = ds.Tables[1].Rows[i]["INNS"].ToString(),
                                NO = ds.Tables[1].Rows[i]["NO"].ToString(),
                                RUNS = ds.Tables[1].Rows[i]["RUNS"].ToString(),
                                HS = ds.Tables[1].Rows[i]["HS"].ToString(),
                                AVG = ds.Tables[1].Rows[i]["AVG"].ToString(),
                                BF = ds.Tables[1].Rows[i]["BF"].ToString(),
                                SR = ds.Tables[1].Rows[i]["SR"].ToString(),
                                B_100S = ds.Tables[1].Rows[i]["100S"].ToString(),
                                B_200S = ds.Tables[1].Rows[i]["200S"].ToString(),
                                B_300S = ds.Tables[1].Rows[i]["300S"].ToString(),
                                B_400S = ds.Tables[1].Rows[i]["400S"].ToString(),
                                B_50S = ds.Tables[1].Rows[i]["50S"].ToString(),
                                B_30S = ds.Tables[1].Rows[i]["30S"].ToString(),
                                B_4S = ds.Tables[1].Rows[i]["4S"].ToString(),
                                B_6S = ds.Tables[1].Rows[i]["6S"].ToString(),
                                CATCHES = ds.Tables[1].Rows[i]["CATCHES"].ToString(),
                                STUMPS = ds.Tables[1].Rows[i]["STUMPS"].ToString()
                            });
                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        for (int j = 0; j < ds.Tables[2].Rows.Count; j++)
                        {
                            // Bowling rows follow the same rules as batting: string copies,
                            // digit-led columns mapped to B_ names, and table order kept.
                            PBLList.Add(new Classes.childclasses.Player_BowlingListCL
                            {
                                GAMETYPE = ds.Tables[2].Rows[j]["GAMETYPE"].ToString(),
                                MATCH = ds.Tables[2].Rows[j]["MATCH"].ToString(),
                                INNS = ds.Tables[2].Rows[j]["INNS"].ToString(),
                                BALLS = ds.Tables[2].Rows[j]["BALLS"].ToString(),
                                RUNS = ds.Tables[2].Rows[j]["RUNS"].ToString(),
                                WICKETS = ds.Tables[2].Rows[j]["WICKETS"].ToString(),
                                MAIDENS = ds.Tables[2].Rows[j]["MAIDENS"].ToString(),
                                BBI = ds.Tables[2].Rows[j]["BBI"].ToString(),
                                BBM = ds.Tables[2].Rows[j]["BBM"].ToString(),
                                AVG = ds.Tables[2].Rows[j]["AVG"].ToString(),
                                ECON = ds.Tables[2].Rows[j]["ECON"].ToString(),
                                SR = ds.Tables[2].Rows[j]["SR"].ToString(),
                                B_4W = ds.Tables[2].Rows[j]["4W"].ToString(),
                                B_5W = ds.Tables[2].Rows[j]["5W"].ToString(),
                                B_10W = ds.Tables[2].Rows[j]["10W"].ToString()
                            });
                        }
                    }

                    // DOB goes through the same Convert.ToDateTime and GetUTCdatetime_custom_epoch
                    // pair as game times. A player with a DBNull birth date makes the whole call
                    // fail with 500.
                    Model.DOB = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[0]["DOB"]));
                    Model.BIRTH_PLACE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["BIRTH_PLACE"].ToString());
                    Model.HEIGHT = ds.Tables[0].Rows[0]["HEIGHT"].ToString();
                    Model.PROLE = ds.Tables[0].Rows[0]["PROLE"].ToString();
                    Model.BATTING_STYLE = ds.Tables[0].Rows[0]["BATTING_STYLE"].ToString();
                    Model.BOWLING_STYLE = ds.Tables[0].Rows[0]["BOWLING_STYLE"].ToString();
                    Model.COUNTRY = ds.Tables[0].Rows[0]["COUNTRY"].ToString();
                    // The nine ranking fields (TEST, ODI and T20, each plain, _BL and _AL) are
                    // copied as raw strings, neither decoded nor parsed.
                    Model.ICCRANK_TEST = ds.Tables[0].Rows[0]["ICCRANK_TEST"].ToString();
                    Model.ICCRANK_ODI = ds.Tables[0].Rows[0]["ICCRANK_ODI"].ToString();
                    Model.ICCRANK_T20 = ds.Tables[0].Rows[0]["ICCRANK_T20"].ToString();
                    Model.ICCRANK_TEST_BL = ds.Tables[0].Rows[0]["ICCRANK_TEST_BL"].ToString();
                    Model.ICCRANK_ODI_BL = ds.Tables[0].Rows[0]["ICCRANK_ODI_BL"].ToString();
                    Model.ICCRANK_T20_BL = ds.Tables[0].Rows[0]["ICCRANK_T20_BL"].ToString();
                    Model.ICCRANK_TEST_AL = ds.Tables[0].Rows[0]["ICCRANK_TEST_AL"].ToString();
                    Model.ICCRANK_ODI_AL = ds.Tables[0].Rows[0]["ICCRANK_ODI_AL"].ToString();
                    Model.ICCRANK_T20_AL = ds.Tables[0].Rows[0]["ICCRANK_T20_AL"].ToString();
                    Model.BATTING_LIST = PBList;
                    Model.BOWLING_LIST = PBLList;

                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();

                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Player_Info: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns a single player for one game using MODE MOM. Only row 0 of table 0 is read,
        /// giving the name, team and image URL built with the "players" prefix.
        /// </summary>
        public Classes.Game_MOMCL Game_MOM(Classes.inputclasses.Game_MOMIN GAME_MOM)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Game_MOMCL Model = new Classes.Game_MOMCL();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                parameters.Add("@GAMEID", GAME_MOM.GAMEID);
                parameters.Add("@MODE", "MOM");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Model.PNAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["PNAME"].ToString());
                    Model.TEAM_NAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM_NAME"].ToString());
                    Model.PIMAGE = ds.Tables[0].Rows[0]["PIMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["players"].ToString() + ds.Tables[0].Rows[0]["PIMAGE"].ToString() + "?alt=media";
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Game_MOM: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns game info, time, type and a LIVE_ON image URL for one game. Unlike Game_Info, it
        /// copies GAME_INFO without HtmlDecode.
        /// </summary>
        public Classes.Live_OnCL Live_On(Classes.inputclasses.Live_OnIN LIVE_ON)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Live_OnCL Model = new Classes.Live_OnCL();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                parameters.Add("@GAMEID", LIVE_ON.GAMEID);
                parameters.Add("@MODE", "LIVE_ON");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Model.GAME_INFO = ds.Tables[0].Rows[0]["GAME_INFO"].ToString();
                    Model.GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[0]["GAME_TIME"]));
                    Model.GAME_TYPE = ds.Tables[0].Rows[0]["GAME_TYPE"].ToString();
                    // The LIVE_ON cell is treated as a file name under the "live_on" prefix
                    // setting, with the same empty-cell rule.
                    Model.LIVE_ON = ds.Tables[0].Rows[0]["LIVE_ON"].ToString() == "" ? "" : ConfigurationManager.AppSettings["live_on"].ToString() + ds.Tables[0].Rows[0]["LIVE_ON"].ToString() + "?alt=media";
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Live_On: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }
        /// <summary>
        /// Returns the full details of one game (series, venue, toss, officials and comments) from
        /// row 0 of MODE GAME_INFO. COUNTRY and GAME_TYPE are the only text fields copied without
        /// HtmlDecode.
        /// </summary>
        public Classes.Game_InfoCL Game_Info(Classes.inputclasses.Game_InfoIN GAME_INFO)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Game_InfoCL Model = new Classes.Game_InfoCL();

            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                parameters.Add("@GAMEID", GAME_INFO.GAMEID);
                parameters.Add("@MODE", "GAME_INFO");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Model.GAME_INFO = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["GAME_INFO"].ToString());
                    Model.SERIES_NAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["SERIES_NAME"].ToString());
                    Model.VENUE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["VENUE"].ToString());
                    Model.CITY = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["CITY"].ToString());
                    Model.COUNTRY = ds.Tables[0].Rows[0]["COUNTRY"].ToString();
                    // The game time is converted like the others, so a DBNull GAME_TIME ends the
                    // call with 500 after the fields above are set.
                    Model.GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[0]["GAME_TIME"]));
                    Model.GAME_TYPE = ds.Tables[0].Rows[0]["GAME_TYPE"].ToString();
                    Model.TOSS = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TOSS"].ToString());
                    Model.UMPIRES = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["UMPIRES"].ToString());
                    Model.THIRD_UMPIRE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["THIRD_UMPIRE"].ToString());
                    Model.REFEREE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["REFEREE"].ToString());
                    Model.COMMENTS = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["COMMENTS"].ToString());
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Game_Info: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Lists the prediction texts for one game with their creation times, in procedure order,
        /// using MODE LIST_PREDICTION.
        /// </summary>
        public Classes.Games_PredictionCL Games_Prediction(Classes.inputclasses.Games_PredictionIN GAMES_PREDICTION)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Games_PredictionCL Model = new Classes.Games_PredictionCL();
            List<Classes.childclasses.Games_PredictionListCL> PredictionList = new List<Classes.childclasses.Games_PredictionListCL>();
            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                parameters.Add("@GAMEID", GAMES_PREDICTION.GAMEID);
                parameters.Add("@MODE", "LIST_PREDICTION");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // CREATED_DATE goes through Convert.ToDateTime, so one row with a null
                        // date fails the whole list with 500 rather than skipping that row.
                        PredictionList.Add(new Classes.childclasses.Games_PredictionListCL
                        {
                            PREDICTION = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["PREDICTION"].ToString()),
                            CREATED_DATE = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[i]["CREATED_DATE"]))
                        });
                    }
                    Model.PREDICTION_LIST = PredictionList;
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Games_Prediction: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Works like Games_Prediction but over FANCY_ODDS text, and also reads the game time from
        /// table 1.
        /// </summary>
        public Classes.Games_FancyOddsCL Games_FancyOdds(Classes.inputclasses.Games_FancyOddsIN GAMES_FANCYODDS)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Games_FancyOddsCL Model = new Classes.Games_FancyOddsCL();
            List<Classes.childclasses.Games_FancyOddsListCL> FancyOddsList = new List<Classes.childclasses.Games_FancyOddsListCL>();
            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                parameters.Add("@GAMEID", GAMES_FANCYODDS.GAMEID);
                parameters.Add("@MODE", "LIST_FANCYODDS");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        FancyOddsList.Add(new Classes.childclasses.Games_FancyOddsListCL
                        {
                            FANCY_ODDS = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["FANCY_ODDS"].ToString()),
                            CREATED_DATE = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[i]["CREATED_DATE"]))
                        });
                    }
                    Model.FANCY_ODDS_LIST = FancyOddsList;
                    // Table 1 is touched only when table 0 has rows. If table 1 is then empty, the
                    // exception gives a 500 whose model already carries FANCY_ODDS_LIST.
                    Model.GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[1].Rows[0]["GAME_TIME"]));
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Games_FancyOdds: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns one row of odds for a game: two team names and images under the "teams" prefix,
        /// three pairs of odds columns, the favourite team, and the game details.
        /// </summary>
        public Classes.Games_OddsCL Games_Odds(Classes.inputclasses.Games_OddsIN GAMES_ODDS)
        {
            log4net.Config.XmlConfigurator.Configure();
            Classes.Games_OddsCL Model = new Classes.Games_OddsCL();
            if (Classes.Common.USER_AGENT() != ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return Model;
            }
            try
            {
                parameters.Clear();
                parameters.Add("@GAMEID", GAMES_ODDS.GAMEID);
                parameters.Add("@MODE", "LIST_ODDS");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Model.TEAM1 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM1"].ToString());
                    Model.TEAM1_IMAGE = ds.Tables[0].Rows[0]["TEAM1_IMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["teams"].ToString() + ds.Tables[0].Rows[0]["TEAM1_IMAGE"].ToString() + "?alt=media";
                    Model.TEAM2 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["TEAM2"].ToString());
                    Model.TEAM2_IMAGE = ds.Tables[0].Rows[0]["TEAM2_IMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["teams"].ToString() + ds.Tables[0].Rows[0]["TEAM2_IMAGE"].ToString() + "?alt=media";
                    // Odds and FAV_TEAM are copied as raw strings, neither decoded nor parsed, so
                    // their format is whatever the procedure stores.
                    Model.TEAM1_ODDS1 = ds.Tables[0].Rows[0]["TEAM1_ODDS1"].ToString();
                    Model.TEAM1_ODDS2 = ds.Tables[0].Rows[0]["TEAM1_ODDS2"].ToString();
                    Model.TEAM2_ODDS1 = ds.Tables[0].Rows[0]["TEAM2_ODDS1"].ToString();
                    Model.TEAM2_ODDS2 = ds.Tables[0].Rows[0]["TEAM2_ODDS2"].ToString();
                    Model.TEAM3_ODDS1 = ds.Tables[0].Rows[0]["TEAM3_ODDS1"].ToString();
                    Model.TEAM3_ODDS2 = ds.Tables[0].Rows[0]["TEAM3_ODDS2"].ToString();
                    Model.FAV_TEAM = ds.Tables[0].Rows[0]["FAV_TEAM"].ToString();
                    Model.GAME_TIME = Classes.Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(ds.Tables[0].Rows[0]["GAME_TIME"]));
                    Model.GAME_INFO = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["GAME_INFO"].ToString());
                    Model.GAME_TYPE = ds.Tables[0].Rows[0]["GAME_TYPE"].ToString();
                    Model.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Games_Odds: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns one scorecard entry per row of MODE LIST_SCORES for a game, turning each row's
        /// numbered column slots into batting, bowling and fall-of-wicket lists. Server time leaves
        /// through the out parameter instead of a model field.
        /// </summary>
        public List<Classes.CLS_Scorecards> Game_Scorecard(Classes.inputclasses.Game_ScoreIN GAME_SCORE, out Classes.ServerDateTimeCL ServerDateTime)
        {
            log4net.Config.XmlConfigurator.Configure();
            List<Classes.CLS_Scorecards> Model = new List<Classes.CLS_Scorecards>();
            // An out parameter must be assigned before any return, so it is set ahead of the try.
            // Every exit, including 209 and 500, therefore reports the server time.
            ServerDateTime = new Classes.ServerDateTimeCL();
            ServerDateTime.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
            try
            {
                parameters.Clear();
                parameters.Add("@GAMEID", GAME_SCORE.GAMEID);
                parameters.Add("@MODE", "LIST_SCORES");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        List<Classes.childclasses.BT_PlayerCL> BATTING_PLAYER = new List<Classes.childclasses.BT_PlayerCL>();
                        List<Classes.childclasses.BL_PlayerCL> BOWLING_PLAYER = new List<Classes.childclasses.BL_PlayerCL>();
                        List<Classes.childclasses.FL_PlayerCL> FALLOFWICKET_LIST = new List<Classes.childclasses.FL_PlayerCL>();
                        // Batting uses slots 1 to 11, bowling 1 to 9 and fall of wickets 1 to 11.
                        // Column names are built as prefix plus slot number, so the procedure must
                        // supply every one of them; an absent column such as "BT_PLAYER11" makes
                        // the indexer throw and the call return 500.
                        for (int BP = 1; BP <= 11; BP++)
                        {
                            // A slot is included only when its player cell is non-empty (DBNull
                            // also gives ""), and the loop does not stop at a gap. With BT_PLAYER3
                            // empty and BT_PLAYER4 filled, the list holds slots 1, 2 and 4 in that
                            // order.
                            if (ds.Tables[0].Rows[i]["BT_PLAYER" + BP].ToString() != "")
                            {
                                BATTING_PLAYER.Add(new Classes.childclasses.BT_PlayerCL
                                {
                                    BT_PLAYER = ds.Tables[0].Rows[i]["BT_PLAYER" + BP].ToString(),
                                    BT_INFO = ds.Tables[0].Rows[i]["BT_INFO" + BP].ToString(),
                                    BT_RUN = ds.Tables[0].Rows[i]["BT_RUN" + BP].ToString(),
                                    BT_BOWL = ds.Tables[0].Rows[i]["BT_BOWL" + BP].ToString(),
                                    BT_4S = ds.Tables[0].Rows[i]["BT_4S" + BP].ToString(),
                                    BT_6S = ds.Tables[0].Rows[i]["BT_6S" + BP].ToString(),
                                    BT_SR = ds.Tables[0].Rows[i]["BT_SR" + BP].ToString()
                                });
                            }
                        }
                        // Bowling slots follow the same skip-empty rule, and the other cells of a
                        // skipped slot are never read.
                        for (int BOWL = 1; BOWL <= 9; BOWL++)
                        {
                            if (ds.Tables[0].Rows[i]["BL_PLAYER" + BOWL].ToString() != "")
                            {
                                BOWLING_PLAYER.Add(new Classes.childclasses.BL_PlayerCL
                                {
                                    BL_PLAYER = ds.Tables[0].Rows[i]["BL_PLAYER" + BOWL].ToString(),
                                    BL_OVER = ds.Tables[0].Rows[i]["BL_OVER" + BOWL].ToString(),
                                    BL_MAIDAN = ds.Tables[0].Rows[i]["BL_MAIDAN" + BOWL].ToString(),
                                    BL_RUN = ds.Tables[0].Rows[i]["BL_RUN" + BOWL].ToString(),
                                    BL_WICKET = ds.Tables[0].Rows[i]["BL_WICKET" + BOWL].ToString(),
                                    BL_ECO = ds.Tables[0].Rows[i]["BL_ECO" + BOWL].ToString(),

                                });
                            }
                        }
                        // A fall-of-wicket entry pairs FALL_PLAYERn with FALL_SCOREn from the same
                        // slot number.
                        for (int FW = 1; FW <= 11; FW++)
                        {
                            if (ds.Tables[0].Rows[i]["FALL_PLAYER" + FW].ToString() != "")
                            {
                                FALLOFWICKET_LIST.Add(new Classes.childclasses.FL_PlayerCL
                                {
                                    FALL_PLAYER = ds.Tables[0].Rows[i]["FALL_PLAYER" + FW].ToString(),
                                    FALL_SCORE = ds.Tables[0].Rows[i]["FALL_SCORE" + FW].ToString()
                                });
                            }
                        }
                        // SCOREID and DISPLAYORDER must parse as integers. The list keeps table
                        // order, and DISPLAYORDER is passed on, not used for sorting here.
                        Model.Add(new Classes.CLS_Scorecards
                        {
                            SCOREID = Convert.ToInt32(ds.Tables[0].Rows[i]["SCOREID"].ToString()),
                            GAME_TYPE = ds.Tables[0].Rows[i]["GAME_TYPE"].ToString(),
                            INNING = ds.Tables[0].Rows[i]["INNING"].ToString(),
                            COMMENTS = ds.Tables[0].Rows[i]["COMMENTS"].ToString(),
                            TEAM_NAME = ds.Tables[0].Rows[i]["TEAM_NAME"].ToString(),
                            SCORE_OVER = ds.Tables[0].Rows[i]["SCORE_OVER"].ToString(),
                            MATCH_INFO = ds.Tables[0].Rows[i]["MATCH_INFO"].ToString(),
                            WON_BY = ds.Tables[0].Rows[i]["WON_BY"].ToString(),
                            BT_EXTRAS = ds.Tables[0].Rows[i]["BT_EXTRAS"].ToString(),
                            BT_EXTRAS_RUN = ds.Tables[0].Rows[i]["BT_EXTRAS_RUN"].ToString(),
                            BT_TOTAL = ds.Tables[0].Rows[i]["BT_TOTAL"].ToString(),
                            BT_TOTAL_RUN = ds.Tables[0].Rows[i]["BT_TOTAL_RUN"].ToString(),
                            BT_TOTAL_RR = ds.Tables[0].Rows[i]["BT_TOTAL_RR"].ToString(),
                            DISPLAYORDER = Convert.ToInt32(ds.Tables[0].Rows[i]["DISPLAYORDER"].ToString()),
                            BT_PLAYER = BATTING_PLAYER,
                            BL_PLAYER = BOWLING_PLAYER,
                            FL_PLAYER = FALLOFWICKET_LIST
                        });
                    }
                }
                else
                {
                    // An empty result gives 209 with an empty list, while ServerDateTime is
                    // already filled.
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Game_Scorecard: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Uses the same query and per-row fields as Game_Scorecard, but merges the batting,
        /// bowling and fall-of-wicket slots into one PLAYER_PLAY list, tagged by PLAY_TYPE.
        /// </summary>
        public List<Classes.CLS_Scorecardsv1> Game_Scorecardv1(Classes.inputclasses.Game_Scorev1IN GAME_SCORE, out Classes.ServerDateTimeCL ServerDateTime)
        {
            log4net.Config.XmlConfigurator.Configure();
            List<Classes.CLS_Scorecardsv1> Model = new List<Classes.CLS_Scorecardsv1>();
            ServerDateTime = new Classes.ServerDateTimeCL();
            ServerDateTime.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
            try
            {
                parameters.Clear();
                parameters.Add("@GAMEID", GAME_SCORE.GAMEID);
                parameters.Add("@MODE", "LIST_SCORES");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_SCORECARD", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        // One list per innings row holds all three kinds in a fixed order: batting
                        // entries (PLAY_TYPE 1), then bowling (2), then fall of wickets (3). Each
                        // entry fills only its own kind's properties and leaves the rest at
                        // defaults. For example, 3 batters, 2 bowlers and 1 wicket give six
                        // entries typed 1, 1, 1, 2, 2, 3.
                        List<Classes.childclasses.Players_PlayCL> PLAYER = new List<Classes.childclasses.Players_PlayCL>();
                        for (int BP = 1; BP <= 11; BP++)
                        {
                            if (ds.Tables[0].Rows[i]["BT_PLAYER" + BP].ToString() != "")
                            {
                                PLAYER.Add(new Classes.childclasses.Players_PlayCL
                                {
                                    BT_PLAYER = ds.Tables[0].Rows[i]["BT_PLAYER" + BP].ToString(),
                                    BT_INFO = ds.Tables[0].Rows[i]["BT_INFO" + BP].ToString(),
                                    BT_RUN = ds.Tables[0].Rows[i]["BT_RUN" + BP].ToString(),
                                    BT_BOWL = ds.Tables[0].Rows[i]["BT_BOWL" + BP].ToString(),
                                    BT_4S = ds.Tables[0].Rows[i]["BT_4S" + BP].ToString(),
                                    BT_6S = ds.Tables[0].Rows[i]["BT_6S" + BP].ToString(),
                                    BT_SR = ds.Tables[0].Rows[i]["BT_SR" + BP].ToString(),
                                    PLAY_TYPE = 1
                                });
                            }
                        }
                        for (int BOWL = 1; BOWL <= 9; BOWL++)
                        {
                            if (ds.Tables[0].Rows[i]["BL_PLAYER" + BOWL].ToString() != "")
                            {
                                PLAYER.Add(new Classes.childclasses.Players_PlayCL
                                {
                                    BL_PLAYER = ds.Tables[0].Rows[i]["BL_PLAYER" + BOWL].ToString(),
                                    BL_OVER = ds.Tables[0].Rows[i]["BL_OVER" + BOWL].ToString(),
                                    BL_MAIDAN = ds.Tables[0].Rows[i]["BL_MAIDAN" + BOWL].ToString(),
                                    BL_RUN = ds.Tables[0].Rows[i]["BL_RUN" + BOWL].ToString(),
                                    BL_WICKET = ds.Tables[0].Rows[i]["BL_WICKET" + BOWL].ToString(),
                                    BL_ECO = ds.Tables[0].Rows[i]["BL_ECO" + BOWL].ToString(),
                                    PLAY_TYPE = 2

                                });
                            }
                        }
                        for (int FW = 1; FW <= 11; FW++)
                        {
                            if (ds.Tables[0].Rows[i]["FALL_PLAYER" + FW].ToString() != "")
                            {
                                PLAYER.Add(new Classes.childclasses.Players_PlayCL
                                {
                                    FALL_PLAYER = ds.Tables[0].Rows[i]["FALL_PLAYER" + FW].ToString(),
                                    FALL_SCORE = ds.Tables[0].Rows[i]["FALL_SCORE" + FW].ToString(),
                                    PLAY_TYPE = 3
                                });
                            }
                        }
                        Model.Add(new Classes.CLS_Scorecardsv1
                        {
                            SCOREID = Convert.ToInt32(ds.Tables[0].Rows[i]["SCOREID"].ToString()),
                            GAME_TYPE = ds.Tables[0].Rows[i]["GAME_TYPE"].ToString(),
                            INNING = ds.Tables[0].Rows[i]["INNING"].ToString(),
                            COMMENTS = ds.Tables[0].Rows[i]["COMMENTS"].ToString(),
                            TEAM_NAME = ds.Tables[0].Rows[i]["TEAM_NAME"].ToString(),
                            SCORE_OVER = ds.Tables[0].Rows[i]["SCORE_OVER"].ToString(),
                            MATCH_INFO = ds.Tables[0].Rows[i]["MATCH_INFO"].ToString(),
                            WON_BY = ds.Tables[0].Rows[i]["WON_BY"].ToString(),
                            BT_EXTRAS = ds.Tables[0].Rows[i]["BT_EXTRAS"].ToString(),
                            BT_EXTRAS_RUN = ds.Tables[0].Rows[i]["BT_EXTRAS_RUN"].ToString(),
                            BT_TOTAL = ds.Tables[0].Rows[i]["BT_TOTAL"].ToString(),
                            BT_TOTAL_RUN = ds.Tables[0].Rows[i]["BT_TOTAL_RUN"].ToString(),
                            BT_TOTAL_RR = ds.Tables[0].Rows[i]["BT_TOTAL_RR"].ToString(),
                            DISPLAYORDER = Convert.ToInt32(ds.Tables[0].Rows[i]["DISPLAYORDER"].ToString()),
                            PLAYER_PLAY = PLAYER
                        });
                    }
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Game_Scorecardv1: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns a page of scheduled games from MODE LIST_SCHEDULE of UDSP_SRC_GAMES, with the
        /// dates already formatted as text. It sets no HTTP status and writes no log. The outcome
        /// travels in the items: table 1's RSTATUS text goes in _MSG, and an exception message goes
        /// in _Error.
        /// </summary>
        public List<Classes.CLS_Games_Schedules> Game_Schedules_List(int PAGEINDEX, string GAMEDATE)
        {
            List<Classes.CLS_Games_Schedules> Model = new List<Classes.CLS_Games_Schedules>();
            try
            {
                parameters.Clear();
                parameters.Add("@PAGEINDEX", PAGEINDEX);
                // An empty GAMEDATE leaves @GAME_DATE out of the parameters altogether. A null
                // GAMEDATE is not equal to "", so it is added as a null parameter value.
                if (GAMEDATE != "")
                {
                    parameters.Add("@GAME_DATE", GAMEDATE);
                }
                parameters.Add("@MODE", "LIST_SCHEDULE");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_GAMES", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The date strings follow the server's current culture for month names,
                        // weekday names and AM/PM. In "MM/dd/yyyy hh:mm tt", 14:05 is written as
                        // "02:05 PM" after the date. GAME_DATE gives day, abbreviated month and
                        // year, and GAME_TIME gives the 12-hour time followed by the abbreviated
                        // weekday. _MSG repeats row 0 of table 1 on every item, so table 1 must
                        // hold a row even when games are found.
                        Model.Add(new Classes.CLS_Games_Schedules
                        {
                            GAMEID = Convert.ToInt32(ds.Tables[0].Rows[i]["GAMEID"].ToString()),
                            GAME_TYPE = ds.Tables[0].Rows[i]["GAME_TYPE"].ToString(),
                            GAME_START_DATE = Convert.ToDateTime(ds.Tables[0].Rows[i]["GAME_TIME"]).ToString("MM/dd/yyyy hh:mm tt"),
                            GAME_DATE = Convert.ToDateTime(ds.Tables[0].Rows[i]["GAME_TIME"]).ToString("dd MMM, yyyy"),
                            GAME_TIME = Convert.ToDateTime(ds.Tables[0].Rows[i]["GAME_TIME"]).ToString("hh:mm tt ddd"),
                            TEAM1 = ds.Tables[0].Rows[i]["TEAM1"].ToString(),
                            TEAM2 = ds.Tables[0].Rows[i]["TEAM2"].ToString(),
                            VENUE = ds.Tables[0].Rows[i]["VENUE"].ToString(),
                            CITY = ds.Tables[0].Rows[i]["CITY"].ToString(),
                            COUNTRY = ds.Tables[0].Rows[i]["COUNTRY"].ToString(),
                            GAME_INFO = ds.Tables[0].Rows[i]["GAME_INFO"].ToString(),
                            _MSG = ds.Tables[1].Rows[0]["RSTATUS"].ToString()
                        });
                    }
                }
                else
                {
                    // With no games the list still holds one item. Its game fields stay at
                    // defaults and its _MSG carries RSTATUS, so an empty page has a list length of
                    // one.
                    Model.Add(new Classes.CLS_Games_Schedules
                    {
                        _MSG = ds.Tables[1].Rows[0]["RSTATUS"].ToString()
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception, including an absent table 1 for RSTATUS, appends one item holding
                // only _Error. Items already added before the failure stay in the list ahead of
                // it.
                Model.Add(new Classes.CLS_Games_Schedules
                {
                    _Error = ex.Message
                });
                return Model;
            }
            return Model;
        }
        /// <summary>
        /// Returns a paged schedule with optional filters from MODE LIST_SCHEDULE_V1. PAGEINDEX and
        /// UPCOMING are always sent, while a date and a game type are sent only when non-zero.
        /// Server time leaves through the out parameter, set before the try as in the scorecard
        /// methods.
        /// </summary>
        public List<Classes.CLS_Games_SchedulesV1> Game_Schedules_ListV1(Classes.inputclasses.Game_ScheduleIN GAME_SCHEDULE, out Classes.ServerDateTimeCL ServerDateTime)
        {
            log4net.Config.XmlConfigurator.Configure();
            List<Classes.CLS_Games_SchedulesV1> Model = new List<Classes.CLS_Games_SchedulesV1>();
            ServerDateTime = new Classes.ServerDateTimeCL();
            ServerDateTime.SERVER_DATETIME = Classes.Common.GetUTCdatetime_epoch();
            try
            {
                parameters.Clear();
                parameters.Add("@PAGEINDEX", GAME_SCHEDULE.PAGEINDEX);
                parameters.Add("@UPCOMING", GAME_SCHEDULE.UPCOMING);
               
                // GAMEDATE is a numeric timestamp, and 0 means no date filter. Otherwise
                // Classes.Common.UnixTimeStampToDateTime turns it into a DateTime, and
                // ToString("s") formats it in the sortable pattern yyyy-MM-ddTHH:mm:ss, which is
                // sent as a string. On every filtered call the received number and its formatted
                // form are also written to the error log.
                if (GAME_SCHEDULE.GAMEDATE != 0)
                {
                    DateTime dt = Classes.Common.UnixTimeStampToDateTime(GAME_SCHEDULE.GAMEDATE);
                    string GAMEDATE =  dt.ToString("s");
                    parameters.Add("@GAME_DATE", GAMEDATE);
                    logger.Error("Games.svc/gamedate: " + GAME_SCHEDULE.GAMEDATE.ToString()+";"+ GAMEDATE );
                }
                if (GAME_SCHEDULE.GAME_TYPE != 0)
                {
                    // GAME_TYPE is a numeric code in which 0 means all types. A non-zero code is
                    // passed through objDb.Game_Type, and its result is sent as @GAME_TYPE.
                    parameters.Add("@GAME_TYPE", objDb.Game_Type(GAME_SCHEDULE.GAME_TYPE));
                }
                parameters.Add("@MODE", "LIST_SCHEDULE_V1");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_GAMES", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Unlike Game_Schedules_List, there is no GAME_START_DATE and no _MSG
                        // here. Text fields other than COUNTRY and GAME_TYPE are HTML-decoded, and
                        // the date and time strings use the same culture-dependent patterns.
                        Model.Add(new Classes.CLS_Games_SchedulesV1
                        {
                            GAMEID = Convert.ToInt32(ds.Tables[0].Rows[i]["GAMEID"].ToString()),
                            GAME_TYPE = ds.Tables[0].Rows[i]["GAME_TYPE"].ToString(),
                            GAME_DATE = Convert.ToDateTime(ds.Tables[0].Rows[i]["GAME_TIME"]).ToString("dd MMM, yyyy"),
                            GAME_TIME = Convert.ToDateTime(ds.Tables[0].Rows[i]["GAME_TIME"]).ToString("hh:mm tt ddd"),
                            TEAM1 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["TEAM1"].ToString()),
                            TEAM2 = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["TEAM2"].ToString()),
                            VENUE = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["VENUE"].ToString()),
                            CITY = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["CITY"].ToString()),
                            COUNTRY = ds.Tables[0].Rows[i]["COUNTRY"].ToString(),
                            GAME_INFO = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["GAME_INFO"].ToString()),
                            SERIESID = Convert.ToInt32(ds.Tables[0].Rows[i]["SERIESID"].ToString()),
                            SERIES_NAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["SERIES_NAME"].ToString()),

                        });
                    }
                }
                else
                {
                    // An empty page gives 209 with an empty list here, not a placeholder item.
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return Model;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("Games.svc/Game_Schedules_ListV1: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }

        /// <summary>
        /// Returns a page of feed entries from MODE LIST_LIVE_FEEDS with the same in-band reporting
        /// as Game_Schedules_List. Table 1's RSTATUS goes in every item's _MSG, or in a lone item
        /// when there are no rows, and _Error is set on failure. Unlike that method, it also writes
        /// the exception to the error log.
        /// </summary>
        public List<Classes.CLS_Live_Feeds> Live_Feeds_List(int PAGEINDEX)
        {
            log4net.Config.XmlConfigurator.Configure();
            List<Classes.CLS_Live_Feeds> Model = new List<Classes.CLS_Live_Feeds>();
            try
            {
                parameters.Clear();
                parameters.Add("@PAGEINDEX", PAGEINDEX);
                parameters.Add("@MODE", "LIST_LIVE_FEEDS");
                DataSet ds = objDb.senddataset_SP("UDSP_SRC_LIVE_FEEDS", parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // FEED_DATE carries the date plus 12-hour time ("MM/dd/yyyy hh:mm tt") and
                        // FEED_TIME only the time. Both come from the same FEED_DATE column in the
                        // current culture. FEEDID must parse as an integer or the catch adds an
                        // _Error item.
                        Model.Add(new Classes.CLS_Live_Feeds
                        {
                            FEEDID = Convert.ToInt32(ds.Tables[0].Rows[i]["FEEDID"].ToString()),
                            FEEDS = HttpUtility.HtmlDecode(ds.Tables[0].Rows[i]["FEEDS"].ToString()),
                            FEED_DATE = Convert.ToDateTime(ds.Tables[0].Rows[i]["FEED_DATE"]).ToString("MM/dd/yyyy hh:mm tt"),
                            FEED_TIME = Convert.ToDateTime(ds.Tables[0].Rows[i]["FEED_DATE"]).ToString("hh:mm tt"),
                            _MSG = ds.Tables[1].Rows[0]["RSTATUS"].ToString()
                        });
                    }
                }
                else
                {
                    Model.Add(new Classes.CLS_Live_Feeds
                    {
                        _MSG = ds.Tables[1].Rows[0]["RSTATUS"].ToString()
                    });
                }
            }
            catch (Exception ex)
            {
                Model.Add(new Classes.CLS_Live_Feeds
                {
                    _Error = ex.Message
                });
                logger.Error("Games.svc/Live_Feeds_List: " + ex.Message + "::" + ex.StackTrace);
                return Model;
            }
            return Model;
        }
    }
}
