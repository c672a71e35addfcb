/*
 * Checks the per-match operations against seeded match 9201, series 9201 and player 9211. Match
 * posts GAMEID 9201 unless given other input and fails the test on any status other than 200. The
 * last test sends unknown ids to each operation and expects 209.
 */
using System.Text.Json;

namespace EvdaDex.Tests;

public class MatchTests
{
    static JsonElement Match(string operation, object input = null)
    {
        // Input defaults to the live match.
        Reply reply = Api.Post("/Games.svc/" + operation, input ?? new { GAMEID = 9201 });
        Assert.Equal(200, reply.Status);
        return reply.Json;
    }

    static string Text(JsonElement element, string name) => element.GetProperty(name).GetString();

    /// <summary>
    /// Reads the stored start time, and DateTimeOffset treats it as local time. The service's
    /// GAME_TIME must be computed the same way for the equality to hold.
    /// </summary>
    static long LiveMatchTime => new DateTimeOffset(Convert.ToDateTime(Api.Sql("SELECT GAME_TIME FROM STBL_GAMES WHERE GAMEID = 9201"))).ToUnixTimeSeconds();

    [Fact]
    public void NewsOfTheMatch()
    {
        JsonElement news = Match("Games_News");
        Assert.Equal("Mavericks bat first", Text(news.GetProperty("NEWS_LIST")[0], "NTITLE"));
        Assert.Equal("T20", Text(news, "GAME_TYPE"));
        // GAME_TYPE comes back as a name, not a number.
        Assert.Equal(LiveMatchTime, news.GetProperty("GAME_TIME").GetInt64());
    }

    [Fact]
    public void InfoOfTheMatch()
    {
        JsonElement info = Match("Game_Info");
        Assert.Equal(("Coastal Premier League", "Mumbai Mavericks won the toss", "A Dar, B Nath", "C Rao", "D Shah"),
            (Text(info, "SERIES_NAME"), Text(info, "TOSS"), Text(info, "UMPIRES"), Text(info, "THIRD_UMPIRE"), Text(info, "REFEREE")));
    }

    [Fact]
    public void WhereTheMatchIsLive()
    {
        // LIVE_ON is an image URL built like the other image fields.
        Assert.Equal("http://127.0.0.1:8080/images/live_on/star.png?alt=media", Text(Match("Live_On"), "LIVE_ON"));
    }

    [Fact]
    public void ManOfTheMatchAndOfTheSeries()
    {
        JsonElement mom = Match("Game_MOM");
        Assert.Equal(("Arjun Mehta", "Mumbai Mavericks", "http://127.0.0.1:8080/images/players/arjun.png?alt=media"), (Text(mom, "PNAME"), Text(mom, "TEAM_NAME"), Text(mom, "PIMAGE")));
        JsonElement mos = Match("Game_MOS", new { SERIESID = 9201 }).GetProperty("MOS");
        // Series awards are listed one per game type, ODI before T20.
        Assert.Equal(new[] { "ODI:Dev Malhotra", "T20:Arjun Mehta" }, mos.EnumerateArray().Select(m => Text(m, "GAME_TYPE") + ":" + Text(m, "PNAME")));
    }

    [Fact]
    public void PredictionsAndOdds()
    {
        Assert.Equal("Over 170 runs first innings", Text(Match("Games_Prediction").GetProperty("PREDICTION_LIST")[0], "PREDICTION"));
        Assert.Equal("10 overs: 84-86", Text(Match("Games_FancyOdds").GetProperty("FANCY_ODDS_LIST")[0], "FANCY_ODDS"));
        JsonElement odds = Match("Games_Odds");
        // Odds come back as strings.
        Assert.Equal(("52", "55", "Mumbai Mavericks"), (Text(odds, "TEAM2_ODDS1"), Text(odds, "TEAM2_ODDS2"), Text(odds, "FAV_TEAM")));
    }

    [Fact]
    public void PlayerCareer()
    {
        JsonElement player = Match("Player_Info", new { PLAYERID = 9211 });
        Assert.Equal("7", Text(player, "ICCRANK_ODI"));
        // DOB is Unix seconds for local midnight on 12 April 1995, using the same local-time rule
        // as LiveMatchTime.
        Assert.Equal(new DateTimeOffset(new DateTime(1995, 4, 12)).ToUnixTimeSeconds(), player.GetProperty("DOB").GetInt64());
        JsonElement odi = player.GetProperty("BATTING_LIST").EnumerateArray().First(b => Text(b, "GAMETYPE") == "ODI");
        // Batting figures come back as strings, one row per game type.
        Assert.Equal(("3", "5", "90"), (Text(odi, "B_100S"), Text(odi, "B_50S"), Text(odi, "B_4S")));
        Assert.Equal("2/14", Text(player.GetProperty("BOWLING_LIST")[0], "BBI"));
    }

    [Fact]
    public void SquadSplitsPlayersByTeamName()
    {
        JsonElement squad = Match("Game_Squad");
        // Players land under TEAM1 or TEAM2 by team name, in display order.
        Assert.Equal(new[] { "Arjun Mehta", "Kiran Patil" }, squad.GetProperty("TEAM1").GetProperty("SQUAD_LIST").EnumerateArray().Select(p => Text(p, "PNAME")));
        JsonElement delhi = squad.GetProperty("TEAM2").GetProperty("SQUAD_LIST");
        Assert.Equal("Dev Malhotra", Text(delhi[0], "PNAME"));
        Assert.Equal(1, delhi.GetArrayLength());
        // Flags come back as JSON booleans.
        Assert.True(delhi[0].GetProperty("CAPTAIN").GetBoolean());
        Assert.False(delhi[0].GetProperty("PROBABLEXI").GetBoolean());
    }

    [Fact]
    public void ScorecardListsOnlyTheFilledSlotsInDisplayOrder()
    {
        JsonElement innings = Match("Game_Scorecard").GetProperty("Game_ScorecardResult");
        // Innings come back in SCOREID order.
        Assert.Equal(new[] { 9201, 9202 }, innings.EnumerateArray().Select(i => i.GetProperty("SCOREID").GetInt32()));
        JsonElement first = innings[0];
        Assert.Equal(new[] { "Arjun Mehta", "Kiran Patil" }, first.GetProperty("BT_PLAYER").EnumerateArray().Select(p => Text(p, "BT_PLAYER")));
        // Economy comes back with two decimals, for example "7.50".
        Assert.Equal("7.50", Text(first.GetProperty("BL_PLAYER").EnumerateArray().Single(), "BL_ECO"));
        Assert.Equal("12/1", Text(first.GetProperty("FL_PLAYER").EnumerateArray().Single(), "FALL_SCORE"));
        // An innings with no fall-of-wicket entries gives an empty list rather than a missing
        // field.
        Assert.Empty(innings[1].GetProperty("FL_PLAYER").EnumerateArray());
    }

    [Fact]
    public void ScorecardV1TagsBattingBowlingAndFallOfWickets()
    {
        JsonElement plays = Match("Game_Scorecardv1").GetProperty("Game_Scorecardv1Result")[0].GetProperty("PLAYER_PLAY");
        // Entries carry a PLAY_TYPE tag, and here two of type 1 come first, then types 2 and 3.
        Assert.Equal(new[] { 1, 1, 2, 3 }, plays.EnumerateArray().Select(p => p.GetProperty("PLAY_TYPE").GetInt32()));
        // The fourth entry, of type 3, carries the fall-of-wicket player.
        Assert.Equal("Rohit Sen", Text(plays[3], "FALL_PLAYER"));
    }

    [Fact]
    public void UnknownMatchSeriesOrPlayerAnswers209()
    {
        foreach (string operation in new[] { "Games_News", "Game_Info", "Live_On", "Game_MOM", "Games_Prediction", "Games_FancyOdds", "Games_Odds", "Game_Scorecard", "Game_Scorecardv1", "Game_Squad" })
        {
            // The operation name is the assertion message, so a failure names the operation that
            // broke.
            Assert.True(209 == Api.Post("/Games.svc/" + operation, new { GAMEID = 999999 }).Status, operation);
        }
        // These two are keyed by SERIESID and PLAYERID, not GAMEID.
        Assert.Equal(209, Api.Post("/Games.svc/Game_MOS", new { SERIESID = 999999 }).Status);
        Assert.Equal(209, Api.Post("/Games.svc/Player_Info", new { PLAYERID = 999999 }).Status);
    }
}
