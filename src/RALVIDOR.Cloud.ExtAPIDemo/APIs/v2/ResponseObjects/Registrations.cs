/*
 * Describes a registration listing: a count plus one record per team, each giving the team number
 * and a list of event strings.
 */
using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo.v2.ResponseObjects
{
    public sealed class Registrations
    {
        public int count { get; set; }
        public List<RegistrationRecord> RegistrationRecords { get; set; }
    }

    public sealed class RegistrationRecord
    {
        public int teamNumber { get; set; }
        public List<string> events { get; set; }
    }
}
