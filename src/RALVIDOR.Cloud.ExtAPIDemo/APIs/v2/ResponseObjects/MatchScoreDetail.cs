#pragma warning disable CS1591 // Disables API documentation warnings
using System;
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region MatchScoreDetails Object

    /// <summary>
    /// Client code should use score objects instead
    /// </summary>
    public sealed class MatchScoreDetails<T>
    {
        /// <summary>
        /// T is chosen by the caller; GetMatchScoreDetails restricts it to MatchScores subclasses.
        /// </summary>
        public List<T> MatchScores { get; set; }
    }
    #endregion MatchScoreDetails Object

    #region MatchScore Object
    // Concrete subclasses must define this atribute and a version associated with a off
    // off season release.
    
    /// Default to current year
    /// Must make alias to this in class object to define which year the
    /// match score should be deserialized as.
    /// 
    /// This version indicator needs to be expanded when simulator plays
    /// into other years
    public class ScoreDetailYear : Attribute
    {
        /// <summary>
        /// Held as text, such as "2015".
        /// </summary>
        public string Year { get; set; }

        public ScoreDetailYear()
        {
            // Applies only when the attribute is used without setting Year.
            Year = "2020";
        }
    }

    #region 2015 Object

    /// <summary>
    /// Empty base that only serves as the type constraint for per-year score layouts; each further
    /// season needs its own subclass whose property names match that season's JSON.
    /// </summary>
    public class MatchScores
    {
    }


    /// <summary>
    /// The named-argument form replaces the attribute's default Year.
    /// </summary>
    [ScoreDetailYear(Year ="2015")]
    public sealed class MatchScores2015 : MatchScores
    {
        public string matchLevel { get; set; }
        public int matchNumber { get; set; }
        public string coopertition { get; set; }
        public int coopertitionPoints { get; set; }
        /// <summary>
        /// Lowercase alliances binds to the JSON key; each entry holds one alliance's counts and
        /// points.
        /// </summary>
        public List<ScoreDetails2015> alliances { get; set; }
    }

    public sealed class ScoreDetails2015
    {
        /// <summary>
        /// Every count and point field is non-nullable, so a JSON null in any of them fails the
        /// whole response.
        /// </summary>
        public string alliance { get; set; }
        public bool robotSet { get; set; }
        public bool containerSet { get; set; }
        public bool toteSet { get; set; }
        public bool toteStack { get; set; }
        public int toteCountFar { get; set; }
        public int toteCountNear { get; set; }
        public int containerCountLevel1 { get; set; }
        public int containerCountLevel2 { get; set; }
        public int containerCountLevel3 { get; set; }
        public int containerCountLevel4 { get; set; }
        public int containerCountLevel5 { get; set; }
        public int containerCountLevel6 { get; set; }
        public int litterCountLandfill { get; set; }
        public int litterCountContainer { get; set; }
        public int litterCountUnprocessed { get; set; }
        public int foulCount { get; set; }
        public int autoPoints { get; set; }
        public int totePoints { get; set; }
        public int containerPoints { get; set; }
        public int litterPoints { get; set; }
        public int teleopPoints { get; set; }
        public int adjustPoints { get; set; }
        public int foulPoints { get; set; }
        public int totalPoints { get; set; }
    }
    #endregion 2015 Object 

    #endregion MatchScore Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
