/*
 * Holds the outcome of a derive check: whether it was allowed, refusal text, the license and
 * attribution lines. Setters are internal, so only this assembly fills it, and Attributions starts
 * as an empty list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Songs;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Synths
{
    public sealed class DeriveResult
    {
        public bool Allowed
        {
            get; internal set;
        }

        public string? Refusal
        {
            get; internal set;
        }

        public License? License
        {
            get; internal set;
        }

        public List<string> Attributions { get; internal set; } = new List<string>();
    }
}
