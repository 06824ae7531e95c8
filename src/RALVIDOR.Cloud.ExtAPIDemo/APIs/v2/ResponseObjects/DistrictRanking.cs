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
        public int pageCurrent { get; set; }
        public int pageTotal { get; set; }
        public int rankingCountPage { get; set; }
        public int rankingCountTotal { get; set; }
        public List<TeamDistrictRanking> DistrictRanks { get; set; }
    }
    #endregion District Ranking
}
#pragma warning restore CS1591 // Disables API documentation warnings
