/*
 * Models the match results response: EventMatchResults wraps a list of Match entries, each with
 * its scores and team list.
 */
#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Match Result Object

    public sealed class EventMatchResults
    {
        public List<Match> Matches { get; set; }
    }

    public sealed class Match
    {
        public string description { get; set; }
        public string tournamentLevel { get; set; }
        public int matchNumber { get; set; }
        public string actualStartTime { get; set; }
        public string postResultTime { get; set; }
        /// <summary>
        /// The scores are int?, so a match whose score values are null in the JSON still
        /// deserializes, while matchNumber must be present as a number.
        /// </summary>
        public int? scoreRedFinal { get; set; }
        public int? scoreRedFoul { get; set; }
        public int? scoreRedAuto { get; set; }
        public int? scoreBlueFinal { get; set; }
        public int? scoreBlueFoul { get; set; }
        public int? scoreBlueAuto { get; set; }
        /// <summary>
        /// Teams reuses HybridTeam from HybridSchedule.cs, so each team also has a dq flag, which
        /// stays false when the JSON has no such key.
        /// </summary>
        public List<HybridTeam> Teams { get; set; }
    }
    #endregion Match Result Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
