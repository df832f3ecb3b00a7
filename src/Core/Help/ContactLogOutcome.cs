namespace Veldetro.Core.Help
{
    /// <summary>
    /// Result of capturing log files: the lines captured and any failure.
    /// </summary>
    public readonly struct ContactLogOutcome
    {
        /// <summary>
        /// Failure carries the reason capture went wrong alongside how many lines were taken.
        /// </summary>
        public readonly int Lines;
        public readonly string Failure;
        public ContactLogOutcome(int lines, string failure) { Lines = lines; Failure = failure; }
    }

}
