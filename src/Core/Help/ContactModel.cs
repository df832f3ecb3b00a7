/*
 * Describes a contact form paired with the /api/contact path. Name, email and message are required
 * and validated for length and format. Optional fields carry a token, client and user ids, and
 * device diagnostics including log file names.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Help
{
    public class ContactModel
    {
        public const string ApiPath = "/api/contact";

        /// <summary>
        /// A name of 4 to 128 characters passes; a 3-character name fails with the message given.
        /// </summary>
        [Required]
        [StringLength(128, MinimumLength = 4, ErrorMessage = "Please write your name.")]
        [Observable]
        public string Name { get; set; }

        [Required]
        [EmailAddress]
        [Observable]
        public string Email { get; set; }

        /// <summary>
        /// Messages need 50 to 5000 characters, so a 49-character note is rejected.
        /// </summary>
        [Required]
        [StringLength(5000, MinimumLength = 50, ErrorMessage = "Please type a longer message.")]
        public string Message { get; set; }

        public string Token { get; set; }

        [Observable]
        public string ClientId { get; set; }

        [Observable]
        public string UserId { get; set; }

        public string Platform { get; set; }
        public string AppVersion { get; set; }
        public string Os { get; set; }
        public string DeviceModel { get; set; }
        public string AudioDevices { get; set; }
        public string MidiDevices { get; set; }
        public List<string> LogFiles { get; set; }
    }
}
