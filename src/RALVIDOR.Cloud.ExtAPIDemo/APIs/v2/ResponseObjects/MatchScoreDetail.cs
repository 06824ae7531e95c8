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
        public string Year { get; set; }

        public ScoreDetailYear()
        {
            Year = "2020";
        }
    }

    #region 2015 Object

    public class MatchScores
    {
    }


    [ScoreDetailYear(Year ="2015")]
    public sealed class MatchScores2015 : MatchScores
    {
        public string matchLevel { get; set; }
        public int matchNumber { get; set; }
        public string coopertition { get; set; }
        public int coopertitionPoints { get; set; }
        public List<ScoreDetails2015> alliances { get; set; }
    }
    #endregion 2015 Object 

    #endregion MatchScore Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
