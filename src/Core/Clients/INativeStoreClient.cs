namespace Veldetro.Core.Clients;
/// <summary>
/// Platform-store introspection: whether this client build may authorize content through
/// native storefront receipt validation (v8 OI1, resolution A). The answer travels to the
/// server as proof — never from the server outward — and only the store-shipped platform
/// build may claim storefront authority; an editor or standalone preview declines, even
/// one run on storefront hardware. Web and native clients decline; the FFI caps answer.
/// </summary>
public interface INativeStoreClient
{
    /// <summary>True only in a compiled platform-store client build.</summary>
    bool IsNativeStoreBuild { get; }
}
