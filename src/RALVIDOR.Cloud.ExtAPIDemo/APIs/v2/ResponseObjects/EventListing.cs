#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region EventList Object
    public sealed class EventListings
    {
        public int eventCount { get; set; }
        public List<Event> Events { get; set; }
    }
    #endregion EventList Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
