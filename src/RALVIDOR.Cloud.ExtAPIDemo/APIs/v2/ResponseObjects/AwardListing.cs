/*
 * Holds the award listing response: AwardListings wraps the list that GetAwardListings
 * deserializes into AwardListing entries.
 */
#pragma warning disable CS1591 // Disables API documentation warnings
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Award Listings Object
    public sealed class AwardListings
    {
        public List<AwardListing> Awards { get; set; }
    }

    public sealed class AwardListing
    {
        /// <summary>
        /// awardId is a string here but int? in Award, so matching the two needs a conversion.
        /// </summary>
        public string awardId { get; set; }
        public string eventType { get; set; }
        public string description { get; set; }
        public string forPerson { get; set; }
    }
    #endregion Award Listings Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
