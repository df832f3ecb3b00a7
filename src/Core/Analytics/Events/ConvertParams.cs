using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A conversion (login, sign-up) and the method it took.</summary>
  public sealed class ConvertParams : BaseParams {
    public string Method { get; set; }
  }
}
