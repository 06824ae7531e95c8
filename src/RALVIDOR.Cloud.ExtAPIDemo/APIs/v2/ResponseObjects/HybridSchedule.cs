#pragma warning disable CS1591 // Disables API documentation warnings
using System;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    #region Hybrid Schedule Object
    public sealed class HybridTeam
    {
        public int teamNumber { get; set; }
        public int station { get; set; }
        public bool surrogate { get; set; }
        public bool dq { get; set; }
    }
    #endregion Hybrid Schedule Object
}
#pragma warning restore CS1591 // Disables API documentation warnings
