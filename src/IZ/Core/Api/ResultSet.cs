namespace IZ.Core.Api
{
    /// <summary>
    /// The named set of fields a request asks for ("Score", "Lite", "Me"...); no name is the
    /// default set.
    /// </summary>
    public class ResultSet
    {
        public string Name { get; }

        public ResultSet(string name = null)
        {
            Name = name;
        }

        public override string ToString() => Name ?? "(default)";
    }
}
