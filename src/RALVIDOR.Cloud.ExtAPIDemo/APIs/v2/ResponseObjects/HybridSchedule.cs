/*
 * Models the hybrid schedule response, in which each HybridMatch combines the planned start time
 * with result fields and a list of HybridTeam entries.
 */
#pragma warning disable CS1591 // Disables API documentation warnings
using System;
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Hybrid Schedule Object
    public sealed class HybridSchedule
    {
        public List<HybridMatch> Schedule { get; set; }
    }

    public sealed class HybridMatch
    {
        public string description { get; set; }
        public string tournamentLevel { get; set; }
        public int matchNumber { get; set; }
        public string startTime { get; set; }
        /// <summary>
        /// The time fields are strings and the scores are int?, so null values in the JSON
        /// deserialize without error.
        /// </summary>
        public string actualStartTime { get; set; }
        public string postResultTime { get; set; }
        public int? scoreRedFinal { get; set; }
        public int? scoreRedFoul { get; set; }
        public int? scoreRedAuto { get; set; }
        public int? scoreBlueFinal { get; set; }
        public int? scoreBlueFoul { get; set; }
        public int? scoreBlueAuto { get; set; }
        public List<HybridTeam> Teams { get; set; }
    }

    /// <summary>
    /// Match.Teams in EventMatchResults.cs also uses this class, so changing HybridTeam also
    /// changes how match results are read.
    /// </summary>
    public sealed class HybridTeam
    {
        public int teamNumber { get; set; }
        public string station { get; set; }
        public bool surrogate { get; set; }
        public bool dq { get; set; }
    }
    #endregion Hybrid Schedule Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
