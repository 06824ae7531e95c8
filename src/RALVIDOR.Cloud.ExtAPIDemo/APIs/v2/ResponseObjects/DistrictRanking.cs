/*
 * Declares the response types for the district listing and district ranking endpoints, which
 * Newtonsoft.Json fills inside ExecuteGetRequest. DistrictListings holds a count and a list of
 * District code and name pairs. DistrictRanking holds page counters and a list of
 * TeamDistrictRanking rows.
 */
#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region District Listing Object
    public sealed class DistrictListings
    {
        public int districtCount { get; set; }
        public List<District> Districts { get; set; }
    }

    public sealed class District
    {
        public string code { get; set; }
        public string name { get; set; }
    }
    #endregion District Listing Object

    #region District Ranking 
    public sealed class DistrictRanking
    {
        /// <summary>
        /// The page counters are plain ints, so a key missing from the JSON leaves 0 rather than
        /// null, and a JSON null makes the read throw.
        /// </summary>
        public int pageCurrent { get; set; }
        public int pageTotal { get; set; }
        public int rankingCountPage { get; set; }
        public int rankingCountTotal { get; set; }
        public List<TeamDistrictRanking> DistrictRanks { get; set; }
    }

    public sealed class TeamDistrictRanking
    {
        public string districtCode { get; set; }
        public int teamNumber { get; set; }
        public int rank { get; set; }
        public double totalPoints { get; set; }
        public string event1Code { get; set; }
        /// <summary>
        /// The per-event point fields are double?, so a JSON null becomes null; totalPoints and the
        /// other non-nullable fields cannot take a null.
        /// </summary>
        public double? event1Points { get; set; }
        public string event2Code { get; set; }
        public double? event2Points { get; set; }
        public string districtCmpCode { get; set; }
        public double? districtCmpPoints { get; set; }
        public int teamAgePoints { get; set; }
        public int adjustmentPoints { get; set; }
        public bool qualifiedDistrictCmp { get; set; }
        public bool qualifiedFirstCmp { get; set; }
    }
    #endregion District Ranking
}
#pragma warning restore CS1591 // Disables API documentation warnings
