/*
 * REST-style WCF contract for the game data endpoints, mapping each relative URI to one operation
 * that answers in JSON. GET operations read either nothing or only paging and date values from the
 * query string. POST operations read one JSON object, of the matching input class, as the whole
 * request body. The scorecard operations and the POST schedule list wrap their response, so a list
 * and a server time returned through an out parameter travel in one JSON object.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace EvdaDex
{
    [ServiceContract]
    public interface IGames
    {
        /// <summary>
        /// This GET has no parameters and no query variables, so it reads no input from the URI or
        /// the body.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Games_LiveUpcoming", ResponseFormat = WebMessageFormat.Json)]
        Classes.Games_LiveUpcomingCL Games_LiveUpcoming();

        [OperationContract]
        [WebGet(UriTemplate = "Games_LiveTeams", ResponseFormat = WebMessageFormat.Json)]
        Classes.Games_LiveTeamsCL Games_LiveTeams();

        /// <summary>
        /// Bare means the request body is the Games_NewsIN JSON object itself, not an object with a
        /// GAMES_NEWS member, and the reply is the Games_NewsCL object unwrapped. The other Bare
        /// POST operations here work the same way.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Games_News", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Games_NewsCL Games_News(Classes.inputclasses.Games_NewsIN GAMES_NEWS);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Point_Table", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Point_TableCL Point_Table(Classes.inputclasses.Point_TableIN POINT_TABLE);

        [OperationContract]
        [WebGet(UriTemplate = "Home_Screen", ResponseFormat = WebMessageFormat.Json)]
        Classes.Home_ScreenCL Home_Screen();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Game_MOS", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Game_MOSCL Game_MOS(Classes.inputclasses.Game_MOSIN GAME_MOS);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Game_Squad", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Game_SquadsCL Game_Squad(Classes.inputclasses.Game_SquadsIN GAME_SQUADS);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Player_Info", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Player_InfoCL Player_Info(Classes.inputclasses.Player_InfoIN PLAYER_INFO);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Game_MOM", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Game_MOMCL Game_MOM(Classes.inputclasses.Game_MOMIN GAME_MOM);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Live_On", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Live_OnCL Live_On(Classes.inputclasses.Live_OnIN LIVE_ON);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Game_Info", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Game_InfoCL Game_Info(Classes.inputclasses.Game_InfoIN GAME_INFO);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Games_Prediction", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Games_PredictionCL Games_Prediction(Classes.inputclasses.Games_PredictionIN GAMES_PREDICTION);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Games_FancyOdds", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Games_FancyOddsCL Games_FancyOdds(Classes.inputclasses.Games_FancyOddsIN GAMES_FANCYODDS);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Games_Odds", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Classes.Games_OddsCL Games_Odds(Classes.inputclasses.Games_OddsIN GAMES_ODDS);

        /// <summary>
        /// Only the response is wrapped. The request body is the bare Game_ScoreIN object, while
        /// the reply is one JSON object holding the list under Game_ScorecardResult and the out
        /// value under ServerDateTime.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Game_Scorecard", BodyStyle = WebMessageBodyStyle.WrappedResponse, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Classes.CLS_Scorecards> Game_Scorecard(Classes.inputclasses.Game_ScoreIN GAME_SCORE, out Classes.ServerDateTimeCL ServerDateTime);

        /// <summary>
        /// A separate route with its own input and row types. Its reply wraps the list under
        /// Game_Scorecardv1Result, next to ServerDateTime.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Game_Scorecardv1", BodyStyle = WebMessageBodyStyle.WrappedResponse, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Classes.CLS_Scorecardsv1> Game_Scorecardv1(Classes.inputclasses.Game_Scorev1IN GAME_SCORE, out Classes.ServerDateTimeCL ServerDateTime);

        /// <summary>
        /// Query values bind to the parameters by name, and PAGEINDEX is converted to int. For
        /// example, ?PAGEINDEX=2&amp;GAMEDATE=x gives 2 and "x"; a value left out arrives as 0 or
        /// null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Game_Schedules_List?PAGEINDEX={PAGEINDEX}&GAMEDATE={GAMEDATE}", ResponseFormat = WebMessageFormat.Json)]
        List<Classes.CLS_Games_Schedules> Game_Schedules_List(int PAGEINDEX, string GAMEDATE);

        /// <summary>
        /// Takes its input as a Game_ScheduleIN body rather than query values. Unlike
        /// Game_Schedules_List, it also returns ServerDateTime in a wrapped reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Game_Schedules_ListV1", BodyStyle = WebMessageBodyStyle.WrappedResponse, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Classes.CLS_Games_SchedulesV1> Game_Schedules_ListV1(Classes.inputclasses.Game_ScheduleIN GAME_SCHEDULE, out Classes.ServerDateTimeCL ServerDateTime);

        /// <summary>
        /// Only PAGEINDEX comes from the query string. A value that cannot be converted to int
        /// makes the request fail before the operation runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Live_Feeds_List?PAGEINDEX={PAGEINDEX}", ResponseFormat = WebMessageFormat.Json)]
        List<Classes.CLS_Live_Feeds> Live_Feeds_List(int PAGEINDEX);
    }
}
