/*
 * Holds the events list response: EventListings pairs an event count with the list of Event
 * records that GetEventListings deserializes.
 */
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

    public sealed class Event
    {
        public string code { get; set; }
        public string divisionCode { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public string districtCode { get; set; }
        public string venue { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string stateprov { get; set; }
        public string country { get; set; }
        public string website { get; set; }
        public string timezone { get; set; }
        /// <summary>
        /// Start and end dates are kept as strings, so callers must parse them before sorting or
        /// comparing events by date.
        /// </summary>
        public string dateStart { get; set; }
        public string dateEnd { get; set; }
    }
    #endregion EventList Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
