/*
 * Represents the alliances response for one event: EventAlliances carries a count and a list of
 * Alliance entries, each naming team numbers by role.
 */
#pragma warning disable CS1591 // Disables API documentation warnings
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Event Alliance Object

    public sealed class EventAlliances
    {
        public int count { get; set; }
        public List<Alliance> Alliances { get; set; }
    }

    public sealed class Alliance
    {
        public string name { get; set; }
        public int number { get; set; }
        public int captain { get; set; }
        /// <summary>
        /// The round and backup fields are int?, so a JSON null becomes null here, while captain
        /// and number are plain ints that default to 0 when absent.
        /// </summary>
        public int? round1 { get; set; }
        public int? round2 { get; set; }
        public int? round3 { get; set; }
        public int? backup { get; set; }
        public int? backupReplaced { get; set; }
    }
    #endregion Event Alliance Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
