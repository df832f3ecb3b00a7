/*
 * Holds one support ticket's data for display: the sender's message and contact details, several
 * identifiers that can each locate the user, and details of the client, device and install the
 * ticket came from, plus the names of the log files captured with it.
 */
using IZ.Core.Api;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Help
{
    /// <summary>
    /// A support ticket as shown on the Admin site.
    /// </summary>
    public class AdminSupportTicket : TransientObject
    {
        public string Id { get; set; }
        public DateTime CreatedAt { get; set; }

        // The sender's own words
        public string Name { get; set; }
        public string Email { get; set; }
        public string Message { get; set; }

        // WHO: any of these is enough to look them up
        public string UserId { get; set; }
        public string ClientId { get; set; }
        public string InstallId { get; set; }


        public bool TestTraffic { get; set; }

        public bool EmailSent { get; set; }

        public string UserAgent { get; set; }
        public string Platform { get; set; }
        public string AppVersion { get; set; }
        public string BuildSha { get; set; }
        public string Os { get; set; }

        public string DeviceModel { get; set; }
        public string AudioDevices { get; set; }
        public string MidiDevices { get; set; }
        public string InstallName { get; set; }
        public string InstallOs { get; set; }
        public string InstallModel { get; set; }
        public string InstallVersion { get; set; }
        public string InstallScreen { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so a ticket with no captured logs can be added
        /// to or enumerated without a null check.
        /// </summary>
        public List<string> LogFiles { get; set; } = new List<string>();

        /// <summary>
        /// Produces a short tag such as "&lt;SupportTicket t1 ios /&gt;"; a null Id or Platform is
        /// concatenated as an empty string, so this never throws on missing values.
        /// </summary>
        public override string ToString() => "<SupportTicket " + Id + " " + Platform + " />";
    }
}
