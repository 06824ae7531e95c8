/*
 * Describes one page of team results in two shapes, avatars and full team details. Both shapes
 * share the same four paging fields ahead of a teams list.
 */
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    public sealed class TeamAvatarListings
    {
        /// <summary>
        /// The paging values are stored as given; nothing checks pageCurrent against pageTotal, or
        /// teamCountPage against the length of teams.
        /// </summary>
        public int pageCurrent { get; set; }
        public int pageTotal { get; set; }
        public int teamCountPage { get; set; }
        public int teamCountTotal { get; set; }
        public List<TeamAvatar> teams { get; set; }
    }

    public sealed class TeamAvatar
    {
        public int teamNumber { get; set; }
        /// <summary>
        /// The avatar is kept as a string, and this class does not decode it.
        /// </summary>
        public string encodedAvatar { get; set; }
    }

    public sealed class TeamListings
    {
        public int pageCurrent { get; set; }
        public int pageTotal { get; set; }
        public int teamCountPage { get; set; }
        public int teamCountTotal { get; set; }
        public List<TeamListingTeam> teams { get; set; }
    }

    public sealed class TeamListingTeam
    {
        public int teamNumber { get; set; }
        public string nameFull { get; set; }
        public string nameShort { get; set; }
        public string schoolName { get; set; }
        public string city { get; set; }
        public string stateProv { get; set; }
        public string country { get; set; }
        public string website { get; set; }
        /// <summary>
        /// rookieYear is the only numeric field besides teamNumber; every other detail, including
        /// districtCode and homeCMP, is a string that reads null when absent.
        /// </summary>
        public int rookieYear { get; set; }
        public string robotName { get; set; }
        public string districtCode { get; set; }
        public string homeCMP { get; set; }
    }
}
