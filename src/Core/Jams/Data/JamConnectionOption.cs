/*
 * Parses and formats one network address that a jam member advertises, kept as a row tied to that
 * member. FromString splits the advertised text on the network-interface separator into content
 * type, accessibility, IP and port, checks every field and builds a new model object. ToString
 * joins the same four fields in the same order that FromString reads them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Net;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.P2P.Data;
using IZ.P2P.Shared;

namespace Veldetro.Core.Jams.Data
{
    /// <summary>
    /// One address a jam member can be reached on, as the member's network interface advertised
    /// it: <c>content type|accessibility|ip|port</c>.
    /// </summary>
    [Table("JamConnectionOptions")]
    public class JamConnectionOption : ModelId, IZP2PConnectionOption
    {
        [MaxLength(64)]
        public string IpAddress { get; set; }

        public ushort PortNumber { get; set; }

        public ZP2PAccessibility Accessibility { get; set; }

        [MaxLength(64)]
        public string ContentType { get; set; }

        public JamMember Member { get; set; }

        [MaxLength(255)]
        public string MemberId { get; set; }

        /// <summary>A malformed option (wrong field count, unknown accessibility, bad address or port) throws.</summary>
        public static JamConnectionOption FromString(IZContext context, string option, JamMember member)
        {
            // A null option is treated as empty, which splits into a single part and so fails the
            // count check with an ArgumentException.
            var parts = (option ?? "").Split(ZNetworkInterface.OptionSeparator);
            // Enum.TryParse also accepts numeric text, so IsDefined is what rejects a number
            // outside the enum; matching is case-sensitive. A port of 0 is refused.
            if (parts.Length != 4
                || string.IsNullOrWhiteSpace(parts[0])
                || !Enum.TryParse<ZP2PAccessibility>(parts[1], false, out var accessibility) || !Enum.IsDefined(typeof(ZP2PAccessibility), accessibility)
                || !IPAddress.TryParse(parts[2], out var ip)
                || !ushort.TryParse(parts[3], out var port) || port == 0)
                throw new ArgumentException("Invalid connection option: " + option);

            var result = context.CreateModelId<JamConnectionOption>();
            result.ContentType = parts[0];
            result.Accessibility = accessibility;
            // The address is stored in the form IPAddress prints, which can differ from the text
            // that was given.
            result.IpAddress = ip.ToString();
            result.PortNumber = port;
            result.Member = member;
            // A null member leaves MemberId null.
            result.MemberId = member?.Id;
            return result;
        }

        public override string ToString() =>
            string.Join(ZNetworkInterface.OptionSeparator, ContentType, Accessibility, IpAddress, PortNumber);
    }
}
