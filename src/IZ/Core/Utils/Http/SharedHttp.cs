/*
 * Each attempt maps its outcome to a TransferAttempt, and TransferPolicy.Default judges from the
 * failure whether to try again.
 */
using System;
using System.Net.Http;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Utils.Http
{
    /// <summary>Plain GETs over one shared HttpClient, tried as TransferPolicy.Default says.</summary>
    public static class SharedHttp
    {
        /// <summary>
        /// Static, so every call shares one client and its connections.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        public static ZTask<byte[]> GetBytesAsync(string url, IZLogger log) =>
            TransferPolicy.Default.RunAsync(url, true, async attempt =>
            {
                try
                {
                    using HttpResponseMessage response = await Client.GetAsync(url);
                    if (!response.IsSuccessStatusCode)
                    {
                        // TransferFailure.Status counts 408, 429 and 5xx as transient and other
                        // codes as final.
                        return TransferAttempt<byte[]>.Failed(TransferFailure.Status((int)response.StatusCode, $"HTTP {(int)response.StatusCode}"));
                    }
                    return TransferAttempt<byte[]>.Ok(await response.Content.ReadAsByteArrayAsync());
                }
                catch (HttpRequestException e)
                {
                    // Network errors become transient connection failures; other exceptions are
                    // not caught here.
                    return TransferAttempt<byte[]>.Failed(TransferFailure.Connection(e.Message, e));
                }
            }, log);
    }
}
