/*
 * Provides the webcam-registration mutation and the objects it takes in. RegisterWebCams finds the
 * tune user for the calling identity and passes the install and registrations to that user.
 * WebCamRegistration carries one device's name, flags and resolutions. WebCamResolution converts
 * between its fields and the string form that UserWebCam stores.
 */
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Veldetro.Core.Users.WebCams
{
    public class WebCamMutation : ZMutationBase
    {
        /// <summary>
        /// Allowed under the VirtualUser policy. Result receives the operation name and both
        /// arguments along with the delegate that does the work.
        /// </summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<List<UserWebCam>> RegisterWebCams(Installation install, List<WebCamRegistration> webCams)
        {
            return Result<List<UserWebCam>>(nameof(RegisterWebCams), async (_) =>
                await TuneEnv.GetTuneUser(Context.CurrentIdentity).RegisterWebCams(install, webCams), install, webCams);
        }

        public WebCamMutation(IZContext context) : base(context)
        {
        }
    }

    /// <summary>
    /// Webcam registration object
    /// </summary>
    public class WebCamRegistration : IZ.Core.Data.TransientObject
    {
        public string Name { get; set; }

        [OutputIgnore]
        public WebCamFlags Flags { get; set; }

        /// <summary>
        /// Gives the same raw uint view of Flags as UserWebCam does.
        /// </summary>
        [NotMapped]
        public uint FlagVal
        {
            get => (uint)Flags;
            set => Flags = (WebCamFlags)value;
        }

        public WebCamResolution Resolution { get; set; }

        /// <summary>
        /// May be null, in which case UpsertUserWebCam stores a null resolution list.
        /// </summary>
        public List<WebCamResolution>? Resolutions { get; set; }

        
    }

    public class WebCamResolution : IZ.Core.Data.TransientObject, IEquatable<WebCamResolution>
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public uint RefreshNumerator { get; set; }

        public uint RefreshDenominator { get; set; }

        public override string ToString()
        {
            // Writes the refresh suffix when either part is nonzero, as in 1280x720@30/1. When
            // both are zero the result is just 1280x720, and FromString reads that back with both
            // parts zero.
            if (RefreshNumerator != 0 || RefreshDenominator != 0)
                return $"{Width}x{Height}@{RefreshNumerator}/{RefreshDenominator}";

            return $"{Width}x{Height}";
        }

        public static WebCamResolution FromString(IZContext context, string str)
        {
            // Text after the first '@' is the refresh part, and the text before it is split on 'x'
            // into width and height. A string without 'x' fails when reading wh[1], and
            // non-numeric parts throw from Parse.
            var rr = str.Split('@');
            var wh = rr[0].Split('x');
            uint numerator = 0;
            uint denominator = 0;

            if (rr.Length > 1)
            {
                var rrr = rr[1].Split('/');
                // The refresh part must be exactly numerator/denominator; anything else, such as
                // "@30", throws ArgumentException.
                if (rrr.Length != 2)
                    throw new ArgumentException("Invalid refresh rate in " + str);
                numerator = uint.Parse(rrr[0]);
                denominator = uint.Parse(rrr[1]);
            }
            return new WebCamResolution
            {
                Context = context,
                Width = int.Parse(wh[0]),
                Height = int.Parse(wh[1]),
                RefreshNumerator = numerator,
                RefreshDenominator = denominator
            };
        }

        public bool Equals(WebCamResolution? other)
        {
            if (other is null) return false;

            if (ReferenceEquals(this, other)) return true;

            // Compares all four fields, the same ones GetHashCode combines, so equal resolutions
            // hash alike.
            return Width == other.Width && Height == other.Height && RefreshNumerator == other.RefreshNumerator &&
                RefreshDenominator == other.RefreshDenominator;
        }

        public override bool Equals(object? obj)
        {
            if (obj is null) return false;

            if (ReferenceEquals(this, obj)) return true;

            // Requires the exact same runtime type, so a derived instance never equals a base
            // instance through this overload.
            if (obj.GetType() != this.GetType()) return false;

            return Equals((WebCamResolution)obj);
        }

        public override int GetHashCode() => HashCode.Combine(Width, Height, RefreshNumerator, RefreshDenominator);
    }
}
