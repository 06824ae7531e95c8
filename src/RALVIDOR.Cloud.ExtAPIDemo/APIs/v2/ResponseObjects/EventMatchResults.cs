#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Match Result Object

    public sealed class EventMatchResults
    {
        public List<Match> Matches { get; set; }
    }
    #endregion Match Result Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
