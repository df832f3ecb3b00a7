using System;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// Raised when a listing draft breaks one of the proposal rules.
    /// </summary>
    public class ListingProposalException : Exception
    {
        /// <summary>
        /// Carries the rule the draft broke as its message.
        /// </summary>
        public ListingProposalException(string message) : base(message) { }
    }
}
