/*
 * Holds per-season match score records, five seasons in all. Each season has a sealed match class
 * that derives from MatchScores and is tagged with ScoreDetailYear giving its season. Each match
 * class is paired with a sealed per-alliance detail class, reached through its alliances list.
 * Match classes carry only match level, match number and any season-wide fields; alliance entries
 * carry counts, per-robot string states, booleans and point subtotals. No class computes anything,
 * so every subtotal and total is stored exactly as set. No property has an initializer, so an
 * unset int reads 0, an unset bool reads false, and an unset string or list reads null.
 */
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    /// <summary>
    /// Year is set from a string literal, and this attribute is the only thing in each match class
    /// that ties it to a season.
    /// </summary>
    [ScoreDetailYear(Year = "2016")]
    public sealed class MatchScores2016 : MatchScores
    {
        public string matchLevel { get; set; }
        public int matchNumber { get; set; }
        /// <summary>
        /// Only the 2016 match record has this field, and unlike its neighbours its name is
        /// capitalized, so any code working from exact member names must use this spelling.
        /// </summary>
        public string AudienceGroup { get; set; }
        /// <summary>
        /// Left null unless assigned; nothing here limits how many entries it holds, and each entry
        /// names its own side through its alliance string.
        /// </summary>
        public List<ScoreDetails2016> alliances { get; set; }
    }

    public sealed class ScoreDetails2016
    {
        public string alliance { get; set; }
        /// <summary>
        /// Robot slots 1 to 3 hold their autonomous state as raw strings, and this class does no
        /// validation of those strings.
        /// </summary>
        public string robot1Auto { get; set; }
        public string robot2Auto { get; set; }
        public string robot3Auto { get; set; }
        public int autoBouldersLow { get; set; }
        public int autoBouldersHigh { get; set; }
        public int teleopBouldersLow { get; set; }
        public int teleopBouldersHigh { get; set; }
        public string towerFaceA { get; set; }
        public string towerFaceB { get; set; }
        public string towerFaceC { get; set; }
        public int towerEndStrength { get; set; }
        public bool teleopTowerCaptured { get; set; }
        public bool teleopDefensesBreached { get; set; }
        /// <summary>
        /// Position 1 has only a crossing count, while positions 2 to 5 each pair a string with a
        /// count, so a loop over positions cannot treat all five the same way.
        /// </summary>
        public int position1crossings { get; set; }
        public string position2 { get; set; }
        public int position2crossings { get; set; }
        public string position3 { get; set; }
        public int position3crossings { get; set; }
        public string position4 { get; set; }
        public int position4crossings { get; set; }
        public string position5 { get; set; }
        public int position5crossings { get; set; }
        /// <summary>
        /// The foul and tech foul counts are stored separately from foulPoints, and nothing here
        /// derives one from the other.
        /// </summary>
        public int foulCount { get; set; }
        public int techFoulCount { get; set; }
        /// <summary>
        /// autoPoints is stored next to its parts rather than summed from them. For example, reach
        /// 2, crossing 10 and boulder 5 do not force autoPoints to be 17; it holds whatever value
        /// was set.
        /// </summary>
        public int autoPoints { get; set; }
        public int autoReachPoints { get; set; }
        public int autoCrossingPoints { get; set; }
        public int autoBoulderPoints { get; set; }
        public int teleopPoints { get; set; }
        public int teleopCrossingPoints { get; set; }
        public int teleopBoulderPoints { get; set; }
        public int teleopChallengePoints { get; set; }
        public int teleopScalePoints { get; set; }
        public int breachPoints { get; set; }
        public int capturePoints { get; set; }
        public int adjustPoints { get; set; }
        public int foulPoints { get; set; }
        /// <summary>
        /// Like every other total in these classes, totalPoints is an independent stored value, so
        /// it can disagree with the subtotals above.
        /// </summary>
        public int totalPoints { get; set; }
    }

    /// <summary>
    /// The 2017 match record has the same shape as 2016 but without AudienceGroup.
    /// </summary>
    [ScoreDetailYear(Year = "2017")]
    public sealed class MatchScores2017 : MatchScores
    {
        public string matchLevel { get; set; }
        public int matchNumber { get; set; }
        public List<ScoreDetails2017> alliances { get; set; }
    }

    public sealed class ScoreDetails2017
    {
        public string alliance { get; set; }
        public string robot1Auto { get; set; }
        public string robot2Auto { get; set; }
        public string robot3Auto { get; set; }
        public int autoFuelLow { get; set; }
        public int autoFuelHigh { get; set; }
        /// <summary>
        /// The rotor flags are plain bools that stay independent of one another, so rotor2Engaged
        /// can be true while rotor1Engaged is false.
        /// </summary>
        public bool rotor1Auto { get; set; }
        public bool rotor2Auto { get; set; }
        public bool rotor1Engaged { get; set; }
        public bool rotor2Engaged { get; set; }
        public bool rotor3Engaged { get; set; }
        public bool rotor4Engaged { get; set; }
        public int teleopFuelLow { get; set; }
        public int teleopFuelHigh { get; set; }
        public string touchpadNear { get; set; }
        public string touchpadMiddle { get; set; }
        public string touchpadFar { get; set; }
        /// <summary>
        /// This flag and kPaBonusPoints below are stored separately, and nothing keeps them
        /// consistent.
        /// </summary>
        public bool kPaRankingPointAchieved { get; set; }
        public bool rotorRankingPointAchieved { get; set; }
        public int foulCount { get; set; }
        public int techFoulCount { get; set; }
        public int autoPoints { get; set; }
        public int autoMobilityPoints { get; set; }
        public int autoRotorPoints { get; set; }
        public int autoFuelPoints { get; set; }
        public int teleopPoints { get; set; }
        public int teleopFuelPoints { get; set; }
        public int teleopRotorPoints { get; set; }
        public int teleopTakeoffPoints { get; set; }
        public int kPaBonusPoints { get; set; }
        public int rotorBonusPoints { get; set; }
        public int adjustPoints { get; set; }
        public int foulPoints { get; set; }
        public int totalPoints { get; set; }
    }

    /// <summary>
    /// The near-side colors sit on the match rather than on an alliance, so both alliance entries
    /// share them.
    /// </summary>
    [ScoreDetailYear(Year = "2018")]
    public sealed class MatchScores2018 : MatchScores
    {
        public string matchLevel { get; set; }
        public int matchNumber { get; set; }
        public string switchLeftNearColor { get; set; }
        public string switchRightNearColor { get; set; }
        public string scaleNearColor { get; set; }
        public List<ScoreDetails2018> alliances { get; set; }
    }

    public sealed class ScoreDetails2018
    {
        public string alliance { get; set; }
        /// <summary>
        /// From 2018 on, per-robot autonomous fields are named autoRobotN instead of robotNAuto, so
        /// code reading them across seasons cannot use a single member name.
        /// </summary>
        public string autoRobot1 { get; set; }
        public string autoRobot2 { get; set; }
        public string autoRobot3 { get; set; }
        public int autoSwitchOwnershipSec { get; set; }
        public int autoScaleOwnershipSec { get; set; }
        public bool autoSwitchAtZero { get; set; }
        public int autoRunPoints { get; set; }
        public int autoOwnershipPoints { get; set; }
        public int autoPoints { get; set; }
        public int teleopScaleOwnershipSec { get; set; }
        public int teleopSwitchOwnershipSec { get; set; }
        public int teleopSwitchBoostSec { get; set; }
        public int teleopScaleBoostSec { get; set; }
        public int teleopSwitchForceSec { get; set; }
        public int teleopScaleForceSec { get; set; }
        /// <summary>
        /// Each vault action has a Total and a Played count; nothing here keeps Played at or below
        /// Total.
        /// </summary>
        public int vaultForceTotal { get; set; }
        public int vaultForcePlayed { get; set; }
        public int vaultLevitateTotal { get; set; }
        public int vaultLevitatePlayed { get; set; }
        public int vaultBoostTotal { get; set; }
        public int vaultBoostPlayed { get; set; }
        public string endgameRobot1 { get; set; }
        public string endgameRobot2 { get; set; }
        public string endgameRobot3 { get; set; }
        public int teleopOwnershipPoints { get; set; }
        public int vaultPoints { get; set; }
        public int endgamePoints { get; set; }
        public int teleopPoints { get; set; }
        public bool autoRankingPoint { get; set; }
        public bool faceTheBossRankingPoint { get; set; }
        public int foulCount { get; set; }
        public int techFoulCount { get; set; }
        public int adjustPoints { get; set; }
        public int foulPoints { get; set; }
        /// <summary>
        /// rp is an int stored alongside the ranking-point bools above, and it is not computed from
        /// them.
        /// </summary>
        public int rp { get; set; }
        public int totalPoints { get; set; }
    }

    [ScoreDetailYear(Year = "2019")]
    public sealed class MatchScores2019 : MatchScores
    {
        public string matchLevel { get; set; }
        public int matchNumber { get; set; }
        public List<ScoreDetails2019> alliances { get; set; }
    }

    public sealed class ScoreDetails2019
    {
        public string alliance { get; set; }
        /// <summary>
        /// The 2019 per-robot fields are grouped by robot (pre-match level, line, endgame) instead
        /// of by phase.
        /// </summary>
        public string preMatchLevelRobot1 { get; set; }
        public string habLineRobot1 { get; set; }
        public string endgameRobot1 { get; set; }
        public string preMatchLevelRobot2 { get; set; }
        public string habLineRobot2 { get; set; }
        public string endgameRobot2 { get; set; }
        public string preMatchLevelRobot3 { get; set; }
        public string habLineRobot3 { get; set; }
        public string endgameRobot3 { get; set; }
        /// <summary>
        /// Twelve rocket slot strings cover the near and far rockets, and the completedRocketNear
        /// and completedRocketFar flags are stored rather than derived from these slots.
        /// </summary>
        public string topLeftRocketNear { get; set; }
        public string topRightRocketNear { get; set; }
        public string midLeftRocketNear { get; set; }
        public string midRightRocketNear { get; set; }
        public string lowLeftRocketNear { get; set; }
        public string lowRightRocketNear { get; set; }
        public bool completedRocketNear { get; set; }
        public string topLeftRocketFar { get; set; }
        public string topRightRocketFar { get; set; }
        public string midLeftRocketFar { get; set; }
        public string midRightRocketFar { get; set; }
        public string lowLeftRocketFar { get; set; }
        public string lowRightRocketFar { get; set; }
        public bool completedRocketFar { get; set; }
        /// <summary>
        /// preMatchBay1 to 8 and bay1 to 8 describe the same eight slots, once before the match and
        /// once after.
        /// </summary>
        public string preMatchBay1 { get; set; }
        public string preMatchBay2 { get; set; }
        public string preMatchBay3 { get; set; }
        public string preMatchBay4 { get; set; }
        public string preMatchBay5 { get; set; }
        public string preMatchBay6 { get; set; }
        public string preMatchBay7 { get; set; }
        public string preMatchBay8 { get; set; }
        public string bay1 { get; set; }
        public string bay2 { get; set; }
        public string bay3 { get; set; }
        public string bay4 { get; set; }
        public string bay5 { get; set; }
        public string bay6 { get; set; }
        public string bay7 { get; set; }
        public string bay8 { get; set; }
        public int sandStormBonusPoints { get; set; }
        public int autoPoints { get; set; }
        public int hatchPanelPoints { get; set; }
        public int cargoPoints { get; set; }
        public int habClimbPoints { get; set; }
        public int teleopPoints { get; set; }
        public bool completeRocketRankingPoint { get; set; }
        public bool habDockingRankingPoint { get; set; }
        /// <summary>
        /// The 2019 class has techFoulCount but no foulCount, so code reading foulCount generically
        /// across seasons will not find it here.
        /// </summary>
        public int techFoulCount { get; set; }
        public int adjustPoints { get; set; }
        public int foulPoints { get; set; }
        public int rp { get; set; }
        public int totalPoints { get; set; }
    }

    [ScoreDetailYear(Year = "2020")]
    public sealed class MatchScores2020 : MatchScores
    {
        public string matchLevel { get; set; }
        public int matchNumber { get; set; }
        public List<ScoreDetails2020> alliances { get; set; }
    }

    public sealed class ScoreDetails2020
    {
        public string alliance { get; set; }
        public string initLineRobot1 { get; set; }
        public string endgameRobot1 { get; set; }
        public string initLineRobot2 { get; set; }
        public string endgameRobot2 { get; set; }
        public string initLineRobot3 { get; set; }
        public string endgameRobot3 { get; set; }
        /// <summary>
        /// Cells are split by target (bottom, outer, inner) for each phase, giving six separate
        /// counts with no stored sum per phase except the point fields below.
        /// </summary>
        public int autoCellsBottom { get; set; }
        public int autoCellsOuter { get; set; }
        public int autoCellsInner { get; set; }
        public int teleopCellsBottom { get; set; }
        public int teleopCellsOuter { get; set; }
        public int teleopCellsInner { get; set; }
        /// <summary>
        /// The three stage flags are independent bools; nothing requires stage1Activated before
        /// stage2Activated or stage3Activated.
        /// </summary>
        public bool stage1Activated { get; set; }
        public bool stage2Activated { get; set; }
        public bool stage3Activated { get; set; }
        public string stage3TargetColor { get; set; }
        /// <summary>
        /// Although the name reads like a yes/no value, this is a string, not a bool.
        /// </summary>
        public string endgameRungIsLevel { get; set; }
        public int autoInitLinePoints { get; set; }
        public int autoCellPoints { get; set; }
        public int autoPoints { get; set; }
        public int teleopCellPoints { get; set; }
        public int controlPanelPoints { get; set; }
        public int endgamePoints { get; set; }
        public int teleopPoints { get; set; }
        public bool shieldOperationalRankingPoint { get; set; }
        public bool shieldEnergizedRankingPoint { get; set; }
        public int foulCount { get; set; }
        public int techFoulCount { get; set; }
        public int adjustPoints { get; set; }
        public int foulPoints { get; set; }
        public int rp { get; set; }
        public int totalPoints { get; set; }
    }
}
