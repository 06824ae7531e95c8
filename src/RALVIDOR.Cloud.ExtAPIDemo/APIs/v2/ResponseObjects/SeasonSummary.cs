/*
 * Summarizes one season with event and team counts, game name, kickoff, rookieStart and a
 * championship list. Kickoff and each startDate stay strings, and nothing here parses them as
 * dates.
 */
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    public sealed class SeasonSummary
    {
        public int eventCount { get; set; }
        public string gameName { get; set; }
        public string kickoff { get; set; }
        public int rookieStart { get; set; }
        public int teamCount { get; set; }
        public List<FRCChampionship> FRCChampionships { get; set; }
    }

    public sealed class FRCChampionship
    {
        public string name { get; set; }
        public string startDate { get; set; }
        public string location { get; set; }
    }
}
