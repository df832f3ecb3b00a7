namespace IZ.Core.Navigation
{
    public interface IHaveSchemaJson
    {
        string SchemaJson { get; }
    }
}
