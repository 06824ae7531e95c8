#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Event Ranking Object
    public sealed class EventRankings
    {
        public List<Ranking> Rankings { get; set; }
    }
    #endregion Event Ranking Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
