/*
 * Shapes the JSON for the event awards endpoint: EventAwards wraps the list, and each Award holds
 * one entry that Newtonsoft.Json fills by matching property names, falling back to
 * case-insensitive matches.
 */
#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Event Award Object
    public sealed class EventAwards
    {
        public List<Award> Awards { get; set; }
    }

    public sealed class Award
    {
        public int? awardId { get; set; }
        public int? teamId { get; set; }
        public int? eventId { get; set; }
        public string eventCode { get; set; }
        public string eventDivisionId { get; set; }
        public string name { get; set; }
        /// <summary>
        /// series is the only non-nullable number here, so a JSON null in it makes deserialization
        /// throw, while the int? fields simply become null.
        /// </summary>
        public int series { get; set; }
        public string schoolName { get; set; }
        public int? teamNumber { get; set; }
        public string fullTeamName { get; set; }
        public string person { get; set; }
    }
    #endregion Event Award Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
