/*
 * Exposes each FRC Events API v2.0 endpoint as a blocking method. Each method builds a relative
 * path from Configuration's ApiVersion and Year plus the caller's arguments, reports the full URL
 * through the out parameter, and passes the path to the inherited ExecuteGetRequest, which sends a
 * GET and deserializes the JSON into the matching response type. Optional arguments that are null
 * add nothing, because C# string concatenation treats a null operand as empty. Each optional query
 * parameter is appended with its own leading '?', and JoinQueryParameters then turns every '?'
 * after the first into '&', so the join must come after all parts are concatenated.
 * ExecuteGetRequest rebuilds its HttpClient from Configuration on every call, so configuration
 * changes apply to the next request with no extra step.
 */
using RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects;

#pragma warning disable CS1591 // Disables API documentation warnings
namespace RALVIDOR.Cloud.ExtAPIDemo.v2
{
    /// <summary>
    /// Abstracted access point for FRC Event API v2.0 
    /// </summary>
    [ApiAccessor]
    [ApiVersion("v2.0")]
    public class FRCEventsAPIv2Accessor : ApiAccessorBase
    {
        /// <summary>
        /// Keeps the first '?' of the query string and joins any further parameters with '&'
        /// </summary>
        private static string JoinQueryParameters(string requestExtension)
        {
            // Only the first '?' marks where the query starts; everything before it (version, year
            // and path) is never altered.
            int queryStart = requestExtension.IndexOf('?');
            if (queryStart < 0)
            {
                // No optional parameter was supplied, so the path is already valid; for example
                // "v2.0/2020/rankings/CASJ" comes back unchanged.
                return requestExtension;
            }

            // Keeps the text up to and including the first '?' and replaces each later '?' with
            // '&', so "v2.0/2020/teams?eventCode=CASJ?page=2" becomes
            // "v2.0/2020/teams?eventCode=CASJ&page=2"; a '?' inside any value after the first one
            // is turned into '&' as well.
            return requestExtension.Substring(0, queryStart + 1) + requestExtension.Substring(queryStart + 1).Replace('?', '&');
        }

        #region Alliance Endpoints

        /// <summary>
        /// Provide access to the Event Alliances endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/2018/alliances/{eventCode}
        /// </summary>
        [ApiRequestType("GET")]
        public EventAlliances GetEventAlliances(out string url, string eventCode)
        {
            // eventCode is appended with no check; with the default configuration and eventCode
            // "CASJ" the path is "v2.0/2020/alliances/CASJ", and a null eventCode leaves the path
            // ending in "alliances/".
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + @"alliances/" + eventCode;
            // The out url joins BaseAddress and the path with no separator, so it forms a proper
            // URL only when BaseAddress ends in '/', as the default does; the request itself
            // resolves the relative path against HttpClient.BaseAddress instead.
            url = Configuration.BaseAddress + requestExtension;

            // GetAwaiter().GetResult() blocks the calling thread until the GET completes and
            // rethrows any exception from ExecuteGetRequest directly rather than wrapped in
            // AggregateException, for example the HttpRequestException raised for a non-success
            // status; every method below ends the same way.
            return ExecuteGetRequest<EventAlliances>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion Alliance Endpoints

        #region Award Endpoints

        /// <summary>
        /// Provide access to the Event Award endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/2018/awards/{eventCode}/{teamNumber}
        /// </summary>
        [ApiRequestType("GET")]
        public EventAwards GetEventAwards(out string url, string eventCode = null, int? teamNumber = null)
        {
            // Both parts are optional path segments in fixed order: eventCode "CASJ" with
            // teamNumber 254 gives "v2.0/2020/awards/CASJ/254", and teamNumber alone gives
            // "v2.0/2020/awards/254". Nothing here is a query string, so no join step is needed.
            string requestExtension = $@"{Configuration.ApiVersion}/{Configuration.Year}/awards" + (eventCode != null ? "/" + eventCode : null) + 
                (teamNumber.HasValue ? $@"/{teamNumber}" : null);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<EventAwards>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provide access to the Award Listing endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/awards/list
        /// </summary>
        [ApiRequestType("GET")]
        public AwardListings GetAwardListings(out string url)
        {
            // The path takes no arguments and varies only with version and year, for example
            // "v2.0/2020/awards/list".
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + @"awards/list";
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<AwardListings>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion Award Endpoints

        #region Match Endpoints

        /// <summary>
        /// Provide access to the Event Match endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/2018/matches/{eventCode}?tournamentLevel={tournamentLevel}&teamNumber={teamNumber}&matchNumber={matchNumber}&start={start}&end={end}
        /// </summary>
        [ApiRequestType("GET")]
        public EventMatchResults GetEventMatchResults(out string url, string eventCode, string tournamentLevel = null, int? teamNumber = null, int? matchNumber = null, 
            int? start = null, int? end = null)
        {
            // Each option that is present is appended with its own '?', in this order:
            // tournamentLevel, teamNumber, matchNumber, start, end. Values are inserted as given,
            // without URL escaping, so callers must pass text that is already valid in a query.
            // With tournamentLevel "qual" and start 5, the raw string is
            // "v2.0/2020/matches/CASJ?tournamentLevel=qual?start=5".
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + $@"matches/{eventCode}" +
                (tournamentLevel != null ? "?tournamentLevel=" + tournamentLevel : null) +
                (teamNumber.HasValue ? $@"?teamNumber={teamNumber}" : null) +
                (matchNumber.HasValue ? $@"?matchNumber={matchNumber}" : null) +
                (start.HasValue ? $@"?start={start}" : null) +
                (end.HasValue ? $@"?end={end}" : null);
            // Turns the second '?' above into '&', giving
            // "...matches/CASJ?tournamentLevel=qual&start=5"; without this step the server would
            // receive a single tournamentLevel value of "qual?start=5".
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<EventMatchResults>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provide access to the Event Match Score Details endpoint for this current season.
        /// 
        /// Must provide match scores object as template argument, IE GetMatchScoreDetails<MatchScores2020>(...)
        /// 
        /// https://frc-api.firstinspires.org/v2.0/{season}/scores/{eventCode}/{tournamentLevel}?teamNumber={teamNumber}&matchNumber={matchNumber}&start={start}&end={end}
        /// </summary>
        [ApiRequestType("GET")]
        public MatchScoreDetails<T> GetMatchScoreDetails<T>(out string url, string eventCode,
            string tournamentLevel, int? teamNumber = null, int? matchNumber = null, int? start = null, int? end = null) where T : MatchScores
        {
            // Here tournamentLevel is a path segment, not a query option, so callers must supply
            // it; a null value leaves the path ending in "CASJ/". The remaining four options
            // follow the same build-then-join pattern as the match results.
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + $@"scores/{eventCode}/{tournamentLevel}" +
                (teamNumber.HasValue ? $@"?teamNumber={teamNumber}" : null) +
                (matchNumber.HasValue ? $@"?matchNumber={matchNumber}" : null) +
                (start.HasValue ? $@"?start={start}" : null) +
                (end.HasValue ? $@"?end={end}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            // T affects only deserialization: MatchScoreDetails<T> makes each MatchScores entry be
            // read as T, for example MatchScores2015, and the URL is the same whatever T is. JSON
            // fields that T lacks are ignored, and properties with no JSON keep their defaults.
            return ExecuteGetRequest<MatchScoreDetails<T>>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion Match Endpoints

        #region Event Endpoints

        #region Rankings Endpoints

        /// <summary>
        /// Provide access to the Event Rankings endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/rankings/{eventCode}?teamNumber={teamNumber}&top={top}
        /// </summary>
        [ApiRequestType("GET")]
        public EventRankings GetEventRankings(out string url, string eventCode, int? teamNumber = null, int? top = null)
        {
            // Both filters are optional: top 8 alone yields "v2.0/2020/rankings/CASJ?top=8", and
            // adding teamNumber 254 yields "...?teamNumber=254&top=8" after joining.
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + $@"rankings/{eventCode}" + 
                (teamNumber.HasValue ? $@"?teamNumber={teamNumber}" : null) +
                (top.HasValue ? $@"?top={top}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<EventRankings>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provide access to the District Rankings endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/rankings/district?districtCode={districtCode}&teamNumber={teamNumber}&top={top}&page={page}
        /// </summary>
        [ApiRequestType("GET")]
        public DistrictRanking GetDistrictRankings(out string url, string districtCode = null, int? teamNumber = null, int? top = null, int? page = null)
        {
            // All four filters are optional, so with none given the request is the bare
            // "v2.0/2020/rankings/district"; districtCode is text and is inserted unescaped.
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + @"rankings/district" + 
                (districtCode != null ? "?districtCode=" + districtCode : null) +
                (teamNumber.HasValue ? $@"?teamNumber={teamNumber}" : null) +
                (top.HasValue ? $@"?top={top}" : null) +
                (page.HasValue ? $@"?page={page}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<DistrictRanking>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion Rankings Endpoints

        #region Schedule Endpoints

        /// <summary>
        /// Provide access to the Event Schedule endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/schedule/{eventCode}?tournamentLevel={tournamentLevel}&teamNumber={teamNumber}&start={start}&end={end}
        /// </summary>
        [ApiRequestType("GET")]
        public EventSchedule GetEventSchedule(out string url, string eventCode, string tournamentLevel = null, 
            int? teamNumber = null, int? start = null, int? end = null)
        {
            // Same build-then-join pattern as the match results, in the order tournamentLevel,
            // teamNumber, start, end, and none of them is required.
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + $@"schedule/{eventCode}" +
                (tournamentLevel != null ? "?tournamentLevel=" + tournamentLevel : null) +
                (teamNumber.HasValue ? $@"?teamNumber={teamNumber}" : null) +
                (start.HasValue ? $@"?start={start}" : null) +
                (end.HasValue ? $@"?end={end}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<EventSchedule>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provide access to the Hybrid Schedule endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/schedule/{eventCode}/{tournamentLevel}/hybrid?start={start}&end={end}
        /// </summary>
        [ApiRequestType("GET")]
        public HybridSchedule GetHybridSchedule(out string url, string eventCode, string tournamentLevel, int? start = null, 
            int? end = null)
        {
            // eventCode and tournamentLevel are path segments placed before the fixed "hybrid"
            // segment; only start and end become query options, so start 1 and end 10 give
            // "...hybrid?start=1&end=10".
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + $@"schedule/{eventCode}/{tournamentLevel}/hybrid" +
                (start.HasValue ? $@"?start={start}" : null) +
                (end.HasValue ? $@"?end={end}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<HybridSchedule>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion Schedule Endpoints

        #region Season Summary Endpoints
        /// <summary>
        /// Provide access to the Season Summary endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}
        /// </summary>
        [ApiRequestType("GET")]
        public SeasonSummary GetSeasonSummary(out string url)
        {
            // The season summary path is the version and year alone, with no trailing slash, for
            // example "v2.0/2020".
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year;
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<SeasonSummary>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provide access to the Event endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/events?eventCode={eventCode}&teamNumber={teamNumber}&districtCode={districtCode}&excludeDistrict={excludeDistrict}
        /// </summary>
        [ApiRequestType("GET")]
        public EventListings GetEventListings(out string url, string eventCode = null, int? teamNumber = null, string districtCode = null,
            bool? excludeDistrict = null)
        {
            // excludeDistrict is formatted with bool.ToString, so true is sent as "True" and false
            // as "False".
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + @"events" +
                (eventCode != null ? "?eventCode=" + eventCode : null) +
                (teamNumber.HasValue ? $@"?teamNumber={teamNumber}" : null) +
                (districtCode != null ? "?districtCode=" + districtCode : null) +
                (excludeDistrict.HasValue ? $@"?excludeDistrict={excludeDistrict}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<EventListings>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provide access to the District Listing endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/districts
        /// </summary>
        [ApiRequestType("GET")]
        public DistrictListings GetDistrictListings(out string url)
        {
            // The path has no options, for example "v2.0/2020/districts".
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + @"districts";
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<DistrictListings>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Provide access to the Team Listing endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/teams?teamNumber={teamNumber}&eventCode={eventCode}&districtCode={districtCode}&state={state}&page={page}
        /// </summary>
        [ApiRequestType("GET")]
        public TeamListings GetTeamListings(out string url, int? teamNumber = null, string eventCode = null, string districtCode = null, 
            string state = null, int? page = null)
        {
            // Five optional filters are applied in this order: teamNumber, eventCode,
            // districtCode, state, page. A state value containing spaces or '&' goes into the URL
            // unchanged.
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + @"teams" +
                (teamNumber.HasValue ? $@"?teamNumber={teamNumber}" : null) +
                (eventCode != null ? "?eventCode=" + eventCode : null) +
                (districtCode != null ? "?districtCode=" + districtCode : null) +
                (state != null ? "?state=" + state : null) +
                (page.HasValue ? $@"?page={page}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<TeamListings>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion Season Summary Endpoints

        #region Event Endpoints

        /// <summary>
        /// Provide access to the Registrations endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/registrations?eventCode={eventCode}&teamNumber={teamNumber}
        /// </summary>
        [ApiRequestType("GET")]
        public Registrations GetRegistrations(out string url, string eventCode = null, int? teamNumber = null)
        {
            // Both filters are optional; with neither, the request is the plain season path
            // "v2.0/2020/registrations".
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + @"registrations" +
                (eventCode != null ? "?eventCode=" + eventCode : null) +
                (teamNumber.HasValue ? $@"?teamNumber={teamNumber}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<Registrations>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion Event Endpoints

        #region Avatars Endpoints

        /// <summary>
        /// Provide access to the Team Avatar Listing endpoint for this year's season
        /// https://frc-api.firstinspires.org/v2.0/{season}/avatars?teamNumber={teamNumber}&eventCode={eventCode}&page={page}
        /// </summary>
        [ApiRequestType("GET")]
        public TeamAvatarListings GetTeamAvatarListings(out string url, string teamNumber = null, string eventCode = null, int? page = null)
        {
            // teamNumber is a string here, unlike the int? used by the other methods, so it is
            // inserted exactly as passed, including any leading zeros or spaces.
            string requestExtension = Configuration.ApiVersion + "/" + Configuration.Year + "/" + @"avatars" +
                (teamNumber != null ? "?teamNumber=" + teamNumber : null) +
                (eventCode != null ? "?eventCode=" + eventCode : null) +
                (page.HasValue ? $@"?page={page}" : null);
            requestExtension = JoinQueryParameters(requestExtension);
            url = Configuration.BaseAddress + requestExtension;

            return ExecuteGetRequest<TeamAvatarListings>(requestExtension).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion Avatars Endpoints

        #endregion Event Endpoints
    }
}
#pragma warning restore CS1591 // Disables API documentation warnings
