/*
 * Models the event schedule response: EventSchedule holds Schedule entries, and each entry has its
 * own ScheduleTeam list.
 */
#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{

    #region Event Schedule Object
    public sealed class EventSchedule
    {
        public List<Schedule> Schedule { get; set; }
    }

    public sealed class Schedule
    {
        public string description { get; set; }
        public string field { get; set; }
        public string tournamentLevel { get; set; }
        public int matchNumber { get; set; }
        public string startTime { get; set; }
        /// <summary>
        /// The lowercase teams property still binds to a key written "Teams", because
        /// Newtonsoft.Json falls back to case-insensitive name matching.
        /// </summary>
        public List<ScheduleTeam> teams { get; set; }
    }

    /// <summary>
    /// ScheduleTeam lacks the dq field that HybridTeam carries, so schedule entries report no
    /// disqualification state.
    /// </summary>
    public sealed class ScheduleTeam
    {
        public int teamNumber { get; set; }
        public string station { get; set; }
        public bool surrogate { get; set; }
    }
    #endregion Event Schedule Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
