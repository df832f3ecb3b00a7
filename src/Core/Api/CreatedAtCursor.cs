using System;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Json;

namespace Veldetro.Core.Api
{
/// <summary>
/// A stable position in a newest-first list: `(CreatedAt, Id)` of the
/// last row already delivered.
/// </summary>
public sealed class CreatedAtCursor
{
    public DateTime CreatedAt { get; set; }

    public string Id { get; set; } = "";

    /// <summary>
    /// The cursor is the JSON of both fields; Id breaks ties between rows with the same CreatedAt.
    /// </summary>
    public static string Encode(DateTime createdAt, string id)
    {
        var cursor = new CreatedAtCursor { CreatedAt = createdAt, Id = id };
        return ZJson.SerializeObject(cursor);
    }

    /// <summary>Null means "no cursor": first page or no more.</summary>
    public static CreatedAtCursor Read(IZContext context, string cursor)
    {
        if (string.IsNullOrWhiteSpace(cursor)) return null;
        CreatedAtCursor decoded;
        try
        {
            decoded = ZJson.DeserializeObject<CreatedAtCursor>(cursor);
        }
        catch (Exception e)
        {
            // A cursor is client-supplied state, so a bad one is reported as
            // a parameter error rather than a server error.
            throw new ParameterZException(context, "The page cursor is not valid.", e);
        }
        // A cursor without an Id cannot order rows with equal timestamps, so it is rejected like
        // malformed JSON.
        if (decoded == null || string.IsNullOrEmpty(decoded.Id))
        {
            throw new ParameterZException(context, "The page cursor is not valid.");
        }
        return decoded;
    }
}
}
