/*
 * Checks the games listings against seeded matches, feeds, news and a series, all with ids 9201 to
 * 9204. Most assertions first filter to those ids, so other rows in the database do not disturb
 * the result. One test temporarily renames game statuses and restores them in a finally block,
 * which relies on tests not running in parallel.
 */
using System.Text.Json;

namespace EvdaDex.Tests;

public class GamesTests
{
    /// <summary>
    /// Skips entries that lack the field, such as a trailing status row, and keeps array order.
    /// </summary>
    static IEnumerable<int> Ids(JsonElement list, string name = "GAMEID")
    {
        return list.EnumerateArray().Where(e => e.TryGetProperty(name, out _)).Select(e => e.GetProperty(name).GetInt32());
    }

    [Fact]
    public void HomeScreenListsMatchesNewsAndTheCallersSubscription()
    {
        Reply anonymous = Api.Get("/Games.svc/Home_Screen");
        Assert.Equal(200, anonymous.Status);
        JsonElement home = anonymous.Json;
        // An anonymous caller sees 9202 and 9204 as next games and 9201 and 9203 as games, in that
        // order.
        Assert.Equal(new[] { 9202, 9204 }, Ids(home.GetProperty("NEXT_GAMES")).Where(id => id >= 9201 && id <= 9204));
        Assert.Equal(new[] { 9201, 9203 }, Ids(home.GetProperty("GAMES")).Where(id => id >= 9201 && id <= 9204));
        JsonElement news = home.GetProperty("NEWS").EnumerateArray().First(n => n.GetProperty("NEWSID").GetInt32() == 9201);
        // Stored image names come back as absolute URLs on the site with "?alt=media" appended.
        Assert.Equal("http://127.0.0.1:8080/images/news/toss.jpg?alt=media", news.GetProperty("IMAGEFILE").GetString());
        // Without a REGISTRATIONID header the status is 0.
        Assert.Equal(0, home.GetProperty("SUBSCRIPTION_STATUS").GetInt32());

        Account subscriber = new Account();
        subscriber.Subscribe();
        // The payment row from Subscribe turns the status to 1, and only the registration header
        // is needed for this.
        Assert.Equal(1, Api.Get("/Games.svc/Home_Screen", subscriber.RegId).Json.GetProperty("SUBSCRIPTION_STATUS").GetInt32());
    }

    [Fact]
    public void LiveUpcomingShowsTheLiveMatchOr209WithoutOne()
    {
        JsonElement live = Api.Get("/Games.svc/Games_LiveUpcoming").Json;
        // Game 9201 is the seeded live match.
        Assert.Equal(9201, live.GetProperty("GAMEID").GetInt32());
        Assert.Equal("http://127.0.0.1:8080/images/teams/mm.png?alt=media", live.GetProperty("TEAM1_IMAGE").GetString());
        Assert.Equal("Coastal Premier League", live.GetProperty("SERIES_NAME").GetString());
        long time = live.GetProperty("GAME_TIME").GetInt64();
        // GAME_TIME is in Unix seconds, and the match is expected to have started about an hour
        // ago, within 3500 to 3700 seconds. For example, now minus 3600 passes.
        Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - time, 3500, 3700);

        // Prefixing "X" hides every LIVE and UPCOMING game, so the call has nothing to return.
        Api.Sql("UPDATE STBL_GAMES SET GAME_STATUS = CONCAT('X', GAME_STATUS) WHERE GAME_STATUS IN ('LIVE', 'UPCOMING')");
        try
        {
            Assert.Equal(209, Api.Get("/Games.svc/Games_LiveUpcoming").Status);
        }
        finally
        {
            // Strips the prefix again even if the assertion failed, so later tests still find the
            // live match.
            Api.Sql("UPDATE STBL_GAMES SET GAME_STATUS = SUBSTRING(GAME_STATUS, 2) WHERE GAME_STATUS LIKE 'X%'");
        }
    }

    [Fact]
    public void LiveTeamsShowTheLiveMatchAndTheCallersDevice()
    {
        Account user = new Account();
        JsonElement teams = Api.Get("/Games.svc/Games_LiveTeams", user.RegId).Json;
        Assert.Equal("Delhi Dynamos", teams.GetProperty("TEAM2").GetString());
        Assert.Equal("http://127.0.0.1:8080/images/live_teams/dd.png?alt=media", teams.GetProperty("TEAM2_IMAGE").GetString());
        // UDID echoes the device the caller signed up with.
        Assert.Equal("udid-1", teams.GetProperty("UDID").GetString());
    }

    [Fact]
    public void LiveFeedsPageNewestFirstAndEndWithTheStatusRowOnly()
    {
        JsonElement feeds = Api.Get("/Games.svc/Live_Feeds_List?PAGEINDEX=0").Json;
        // Page 0 lists the seeded feeds newest first.
        Assert.Equal(new[] { 9203, 9202, 9201 }, Ids(feeds, "FEEDID").Where(id => id >= 9201 && id <= 9203));
        JsonElement past = Api.Get("/Games.svc/Live_Feeds_List?PAGEINDEX=1000").Json;
        // A page far past the end holds a single status row with _MSG "na" and no FEEDID.
        Assert.Equal(1, past.GetArrayLength());
        Assert.False(past[0].TryGetProperty("FEEDID", out _));
        Assert.Equal("na", past[0].GetProperty("_MSG").GetString());
    }

    [Fact]
    public void PointTablePutsEachTeamsValuesUnderItsGroup()
    {
        JsonElement table = Api.Post("/Games.svc/Point_Table", new { SERIESID = 9201 }).Json;
        JsonElement[] groups = table.GetProperty("POINTS_TABLE").EnumerateArray().ToArray();
        Assert.Equal("Group A", groups[0].GetProperty("GROUP_NAME").GetString());
        JsonElement mavericks = groups[0].GetProperty("TEAM")[0];
        // Table values come back as strings, and an empty LOOSE is "" rather than missing.
        Assert.Equal(("Mumbai Mavericks", "3", "6", "+1.20", ""), (mavericks.GetProperty("TEAM_NAME").GetString(), mavericks.GetProperty("WON").GetString(), mavericks.GetProperty("POINTS").GetString(), mavericks.GetProperty("NRR").GetString(), mavericks.GetProperty("LOOSE").GetString()));
        // The second group holds teams 9203 and 9204 in that order.
        Assert.Equal(new[] { 9203, 9204 }, Ids(groups[1].GetProperty("TEAM"), "TEAMID"));
        Assert.Equal("1", groups[1].GetProperty("TEAM")[0].GetProperty("NO_RESULT").GetString());
    }

    [Fact]
    public void SchedulesListTheMatchesOfADay()
    {
        // GAMEDATE is given as yyyy-MM-dd here.
        JsonElement day = Api.Get("/Games.svc/Game_Schedules_List?PAGEINDEX=0&GAMEDATE=2030-03-15").Json;
        Assert.Equal(new[] { 9204 }, Ids(day));
        // Dates come back formatted as "15 Mar, 2030".
        Assert.Equal("15 Mar, 2030", day[0].GetProperty("GAME_DATE").GetString());
        // An empty GAMEDATE drops the date filter, so all four seeded matches can appear.
        Assert.True(Ids(Api.Get("/Games.svc/Game_Schedules_List?PAGEINDEX=0&GAMEDATE=").Json).Count() >= 4);
    }

    [Fact]
    public void SchedulesV1FilterByTypeDateAndUpcoming()
    {
        // The V1 reply nests its list under Game_Schedules_ListV1Result.
        JsonElement Schedule(object filter) => Api.Post("/Games.svc/Game_Schedules_ListV1", filter).Json.GetProperty("Game_Schedules_ListV1Result");
        Assert.Equal(new[] { 9204 }, Ids(Schedule(new { PAGEINDEX = 0, GAME_TYPE = 3 })).Where(id => id >= 9201 && id <= 9204));
        // Here GAMEDATE is given in Unix seconds, and it selects 9204 alone.
        Assert.Equal(new[] { 9204 }, Ids(Schedule(new { PAGEINDEX = 0, GAMEDATE = 1899763200L })));
        // Adding GAME_TYPE 1 to that date leaves nothing, so the two filters combine.
        Assert.Empty(Ids(Schedule(new { PAGEINDEX = 0, GAMEDATE = 1899763200L, GAME_TYPE = 1 })));
        // UPCOMING gives the same seeded games as NEXT_GAMES on the home screen.
        Assert.Equal(new[] { 9202, 9204 }, Ids(Schedule(new { PAGEINDEX = 0, UPCOMING = true })).Where(id => id >= 9201 && id <= 9204));
    }
}
