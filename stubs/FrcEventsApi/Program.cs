// Stand-in for the FRC Events API v2.0 server, which can't be reached here.
// It answers the GET requests of FRCEventsAPIv2Accessor from the seasons held in seasons.json,
// with the JSON property names of the tool's response objects, and only for the Basic credentials
// it was started with:
//   dotnet run --project stubs/FrcEventsApi -- --urls http://127.0.0.1:5080 --user <name> --token <token>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

// Serves fixed season data from seasons.json as JSON. A middleware runs first on every request and
// answers 401 unless the Basic header decodes to the user and token given at start. Every route
// hands its season, and any event code, to Answer, which gives 404 text for an unknown season or
// event. Entries are filtered by query parameters compared without case, and the paged routes cut
// their results into pages of PageSize items.
const int PageSize = 4;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
var credentials = builder.Configuration["user"] + ":" + builder.Configuration["token"];
var seasons = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seasons.json")));

#region Credentials

app.Use(async (context, next) =>
{
    string header = context.Request.Headers.Authorization;
    string decoded = null;
    try
    {
        decoded = header != null && header.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))) : null;
    }
    catch (FormatException)
    {
    }

    if (decoded != credentials)
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        await context.Response.WriteAsync("Unauthorized: the username and authorization token are not valid.");
        return;
    }

    await next();
});

#endregion Credentials

#region Season Endpoints

app.MapGet("/{apiVersion}/{season}", (string season) => Answer(season, null, (data, _) => new JsonObject
{
    ["eventCount"] = data["events"].AsArray().Count,
    ["gameName"] = Copy(data["gameName"]),
    ["kickoff"] = Copy(data["kickoff"]),
    ["rookieStart"] = Copy(data["rookieStart"]),
    ["teamCount"] = data["teams"].AsArray().Count,
    ["FRCChampionships"] = Copy(data["frcChampionships"])
}));

app.MapGet("/{apiVersion}/{season}/events", (string season, HttpRequest request) => Answer(season, null, (data, _) =>
{
    var events = data["events"].AsArray().Where(e =>
        Matches(e["code"], request, "eventCode") &&
        Matches(e["districtCode"], request, "districtCode") &&
        (request.Query["teamNumber"].Count == 0 || EventsOf(data, Number(request, "teamNumber")).Contains(Text(e["code"]))) &&
        !(bool.TryParse(request.Query["excludeDistrict"], out var exclude) && exclude && e["districtCode"] != null)).ToList();
    return new JsonObject { ["eventCount"] = events.Count, ["Events"] = Copy(events) };
}));

app.MapGet("/{apiVersion}/{season}/districts", (string season) => Answer(season, null, (data, _) => new JsonObject
{
    ["districtCount"] = data["districts"].AsArray().Count,
    ["Districts"] = Copy(data["districts"])
}));

app.MapGet("/{apiVersion}/{season}/teams", (string season, HttpRequest request) => Answer(season, null, (data, _) =>
    Page(RegisteredTeams(data, data["teams"], request).Where(t =>
        Matches(t["districtCode"], request, "districtCode") &&
        Matches(t["stateProv"], request, "state")), request, "team", "teams")));

app.MapGet("/{apiVersion}/{season}/avatars", (string season, HttpRequest request) => Answer(season, null, (data, _) =>
    Page(RegisteredTeams(data, data["avatars"], request), request, "team", "teams")));

app.MapGet("/{apiVersion}/{season}/registrations", (string season, HttpRequest request) => Answer(season, null, (data, _) =>
{
    var records = data["teams"].AsArray()
        .Select(t => (int)t["teamNumber"])
        .Select(number => new JsonObject { ["teamNumber"] = number, ["events"] = new JsonArray(EventsOf(data, number).Select(code => (JsonNode)code).ToArray()) })
        .Where(r => r["events"].AsArray().Count > 0 &&
            Matches(r["teamNumber"], request, "teamNumber") &&
            (request.Query["eventCode"].Count == 0 || r["events"].AsArray().Any(code => Matches(code, request, "eventCode"))))
        .ToList();
    return new JsonObject { ["count"] = records.Count, ["RegistrationRecords"] = new JsonArray(records.ToArray()) };
}));

#endregion Season Endpoints

#region Event Endpoints

app.MapGet("/{apiVersion}/{season}/alliances/{eventCode}", (string season, string eventCode) => Answer(season, eventCode, (_, eventData) => new JsonObject
{
    ["count"] = eventData["alliances"].AsArray().Count,
    ["Alliances"] = Copy(eventData["alliances"])
}));

app.MapGet("/{apiVersion}/{season}/awards/list", (string season) => Answer(season, null, (data, _) => new JsonObject
{
    ["Awards"] = Copy(data["awardList"])
}));

// awards/{eventCode}/{teamNumber}, either of them left out: awards/VAGLE or awards/1234
app.MapGet("/{apiVersion}/{season}/awards/{**codes}", (string season, HttpRequest request) =>
{
    var segments = request.Path.Value.Split('/').Skip(4).ToList();
    var eventCode = segments.FirstOrDefault(s => !int.TryParse(s, out _));
    var teamNumber = segments.FirstOrDefault(s => int.TryParse(s, out _));
    return Answer(season, eventCode, (data, eventData) => new JsonObject
    {
        ["Awards"] = Copy((eventData != null ? eventData["awards"].AsArray() : data["eventData"].AsObject().SelectMany(e => e.Value["awards"].AsArray()))
            .Where(a => string.IsNullOrEmpty(teamNumber) || Text(a["teamNumber"]) == teamNumber))
    });
});

app.MapGet("/{apiVersion}/{season}/rankings/district", (string season, HttpRequest request) => Answer(season, null, (data, _) =>
    Page(Top(data["districtRankings"].AsArray().Where(r =>
        Matches(r["districtCode"], request, "districtCode") &&
        Matches(r["teamNumber"], request, "teamNumber")), request), request, "ranking", "DistrictRanks")));

app.MapGet("/{apiVersion}/{season}/rankings/{eventCode}", (string season, string eventCode, HttpRequest request) => Answer(season, eventCode, (_, eventData) => new JsonObject
{
    ["Rankings"] = Copy(Top(eventData["rankings"].AsArray().Where(r => Matches(r["teamNumber"], request, "teamNumber")), request))
}));

#endregion Event Endpoints

#region Match Endpoints

app.MapGet("/{apiVersion}/{season}/matches/{eventCode}", (string season, string eventCode, HttpRequest request) => Answer(season, eventCode, (_, eventData) => new JsonObject
{
    ["Matches"] = new JsonArray(SelectMatches(eventData, request, request.Query["tournamentLevel"])
        .Select(m => WithScores(m, new[] { "teamNumber", "station", "dq" }, "description", "tournamentLevel", "matchNumber", "actualStartTime", "postResultTime")).ToArray())
}));

app.MapGet("/{apiVersion}/{season}/scores/{eventCode}/{tournamentLevel}", (string season, string eventCode, string tournamentLevel, HttpRequest request) => Answer(season, eventCode, (_, eventData) => new JsonObject
{
    ["MatchScores"] = new JsonArray(SelectMatches(eventData, request, tournamentLevel).Select(m =>
    {
        var score = new JsonObject { ["matchLevel"] = Copy(m["tournamentLevel"]), ["matchNumber"] = Copy(m["matchNumber"]) };
        foreach (var property in m["scores"].AsObject())
        {
            score[property.Key] = Copy(property.Value);
        }
        return (JsonNode)score;
    }).ToArray())
}));

#endregion Match Endpoints

#region Schedule Endpoints

app.MapGet("/{apiVersion}/{season}/schedule/{eventCode}", (string season, string eventCode, HttpRequest request) => Answer(season, eventCode, (_, eventData) => new JsonObject
{
    ["Schedule"] = new JsonArray(SelectMatches(eventData, request, request.Query["tournamentLevel"]).Select(m =>
    {
        var schedule = Pick(m, "description", "field", "tournamentLevel", "matchNumber", "startTime");
        schedule["teams"] = Teams(m["teams"], "teamNumber", "station", "surrogate");
        return (JsonNode)schedule;
    }).ToArray())
}));

app.MapGet("/{apiVersion}/{season}/schedule/{eventCode}/{tournamentLevel}/hybrid", (string season, string eventCode, string tournamentLevel, HttpRequest request) => Answer(season, eventCode, (_, eventData) => new JsonObject
{
    ["Schedule"] = new JsonArray(SelectMatches(eventData, request, tournamentLevel)
        .Select(m => WithScores(m, new[] { "teamNumber", "station", "surrogate", "dq" }, "description", "tournamentLevel", "matchNumber", "startTime", "actualStartTime", "postResultTime")).ToArray())
}));

#endregion Schedule Endpoints

app.Run();

#region Helpers

// Finds the season (and the event, where the path names one) and answers with what make builds of them
IResult Answer(string season, string eventCode, Func<JsonNode, JsonNode, JsonNode> make)
{
    if (seasons[season] is not JsonObject data)
    {
        return Results.Text($"Season {season} was not found.", statusCode: StatusCodes.Status404NotFound);
    }

    JsonNode eventData = null;
    if (!string.IsNullOrEmpty(eventCode) && (eventData = data["eventData"][eventCode.ToUpperInvariant()]) == null)
    {
        return Results.Text($"Event {eventCode} was not found in season {season}.", statusCode: StatusCodes.Status404NotFound);
    }

    return Results.Text(make(data, eventData).ToJsonString(), "application/json");
}

// A query parameter that is absent matches everything, else it must equal the value, whatever the case
static bool Matches(JsonNode value, HttpRequest request, string parameter)
{
    return request.Query[parameter].Count == 0 || string.Equals(Text(value), request.Query[parameter], StringComparison.OrdinalIgnoreCase);
}

static string Text(JsonNode value) => value?.ToString();

static int? Number(HttpRequest request, string parameter) => int.TryParse(request.Query[parameter], out var number) ? number : null;

static JsonNode Copy(object value) => value switch
{
    JsonNode node => node.DeepClone(),
    IEnumerable<JsonNode> nodes => new JsonArray(nodes.Select(n => n.DeepClone()).ToArray()),
    _ => null
};

// A new object holding the named properties that the source has
static JsonObject Pick(JsonNode source, params string[] names)
{
    var result = new JsonObject();
    foreach (var name in names.Where(n => source[n] != null))
    {
        result[name] = source[name].DeepClone();
    }
    return result;
}

static JsonArray Teams(JsonNode teams, params string[] names) => new JsonArray(teams.AsArray().Select(t => (JsonNode)Pick(t, names)).ToArray());

// Codes of the events that a team is registered at
static List<string> EventsOf(JsonNode data, int? teamNumber)
{
    return data["eventData"].AsObject().Where(e => e.Value["teams"].AsArray().Any(t => (int)t == teamNumber)).Select(e => e.Key).ToList();
}

// Entries of a team list, filtered by the teamNumber and eventCode query parameters
static IEnumerable<JsonNode> RegisteredTeams(JsonNode data, JsonNode teams, HttpRequest request)
{
    return teams.AsArray().Where(t =>
        Matches(t["teamNumber"], request, "teamNumber") &&
        (request.Query["eventCode"].Count == 0 || EventsOf(data, (int)t["teamNumber"]).Any(code => Matches(code, request, "eventCode"))));
}

static IEnumerable<JsonNode> Top(IEnumerable<JsonNode> rankings, HttpRequest request)
{
    var top = Number(request, "top");
    return rankings.Where(r => top == null || (int)r["rank"] <= top);
}

// The stored matches of an event, filtered by level, teamNumber, matchNumber and the start and end match numbers
static IEnumerable<JsonNode> SelectMatches(JsonNode eventData, HttpRequest request, string tournamentLevel)
{
    int? teamNumber = Number(request, "teamNumber"), matchNumber = Number(request, "matchNumber"), start = Number(request, "start"), end = Number(request, "end");
    return eventData["matches"].AsArray().Where(m =>
        (string.IsNullOrEmpty(tournamentLevel) || string.Equals(Text(m["tournamentLevel"]), tournamentLevel, StringComparison.OrdinalIgnoreCase)) &&
        (teamNumber == null || m["teams"].AsArray().Any(t => (int)t["teamNumber"] == teamNumber)) &&
        (matchNumber == null || (int)m["matchNumber"] == matchNumber) &&
        (start == null || (int)m["matchNumber"] >= start) &&
        (end == null || (int)m["matchNumber"] <= end));
}

// The named properties of a match with its teams and the final, foul and auto scores of each alliance taken from its score details
static JsonNode WithScores(JsonNode match, string[] teamNames, params string[] names)
{
    var result = Pick(match, names);
    foreach (var alliance in match["scores"]["alliances"].AsArray())
    {
        result[$"score{alliance["alliance"]}Final"] = Copy(alliance["totalPoints"]);
        result[$"score{alliance["alliance"]}Foul"] = Copy(alliance["foulPoints"]);
        result[$"score{alliance["alliance"]}Auto"] = Copy(alliance["autoPoints"]);
    }
    result["Teams"] = Teams(match["teams"], teamNames);
    return result;
}

// One page of a paged answer, with its page numbers and counts
static JsonObject Page(IEnumerable<JsonNode> items, HttpRequest request, string countName, string listName)
{
    var all = items.ToList();
    var page = Number(request, "page") ?? 1;
    var onPage = all.Skip((page - 1) * PageSize).Take(PageSize).ToList();
    return new JsonObject
    {
        ["pageCurrent"] = page,
        ["pageTotal"] = Math.Max(1, (all.Count + PageSize - 1) / PageSize),
        [countName + "CountPage"] = onPage.Count,
        [countName + "CountTotal"] = all.Count,
        [listName] = Copy(onPage)
    };
}

#endregion Helpers
