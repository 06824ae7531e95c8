/*
 * Maps the event rankings response into a list of Ranking rows, each holding a team's rank, sort
 * values and win-loss record.
 */
#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Event Ranking Object
    public sealed class EventRankings
    {
        public List<Ranking> Rankings { get; set; }
    }

    public sealed class Ranking
    {
        public int rank { get; set; }
        public int teamNumber { get; set; }
        /// <summary>
        /// Every numeric field here is non-nullable, so a JSON null in any of them makes
        /// deserialization fail, and a missing key leaves 0.
        /// </summary>
        public double sortOrder1 { get; set; }
        public double sortOrder2 { get; set; }
        public double sortOrder3 { get; set; }
        public double sortOrder4 { get; set; }
        public double sortOrder5 { get; set; }
        public double sortOrder6 { get; set; }
        public int wins { get; set; }
        public int losses { get; set; }
        public int ties { get; set; }
        public double qualAverage { get; set; }
        public int dq { get; set; }
        public int matchesPlayed { get; set; }
    }
    #endregion Event Ranking Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
