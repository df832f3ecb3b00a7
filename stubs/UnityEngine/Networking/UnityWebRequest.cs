// Stand-in for UnityEngine.Networking.UnityWebRequest: an HTTP request sent with HttpClient, completing on the main thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";

        private static readonly HttpClient Client = new HttpClient(new SocketsHttpHandler { AllowAutoRedirect = true }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        private readonly Dictionary<string, string> _requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, string> _responseHeaders;
        private CancellationTokenSource _abort;
        private UnityWebRequestAsyncOperation _operation;
        private bool _timedOut;

        public UnityWebRequest() : this(null, kHttpVerbGET)
        {
        }

        public UnityWebRequest(string url) : this(url, kHttpVerbGET)
        {
        }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        public string url { get; set; }

        public string method { get; set; }

        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public bool disposeDownloadHandlerOnDispose { get; set; } = true;

        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public long responseCode { get; private set; }

        public Result result { get; private set; } = Result.InProgress;

        public string error { get; private set; }

        public bool isDone { get; private set; }

        /// <summary>
        /// This jumps from 0 to 1 only at completion, whereas Unity reports partial progress while
        /// the body downloads.
        /// </summary>
        public float downloadProgress => isDone ? 1 : 0;

        /// <summary>
        /// This reads 1 as soon as the request is sent, whereas Unity reports partial progress
        /// while the body uploads.
        /// </summary>
        public float uploadProgress => isDone || _operation != null ? 1 : 0;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);

        public static UnityWebRequest Put(string uri, byte[] bodyData) =>
            new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData) { contentType = "application/octet-stream" });

        public static UnityWebRequest Post(string uri, List<IMultipartFormSection> multipartFormSections, byte[] boundary)
        {
            var body = SerializeFormSections(multipartFormSections, boundary);
            var upload = new UploadHandlerRaw(body) { contentType = "multipart/form-data; boundary=" + Encoding.ASCII.GetString(boundary) };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public static byte[] GenerateBoundary()
        {
            const string alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
            var bytes = new byte[40];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)alphabet[RandomNumberGenerator.GetInt32(alphabet.Length)];
            }
            return bytes;
        }

        public static byte[] SerializeFormSections(List<IMultipartFormSection> multipartFormSections, byte[] boundary)
        {
            var dashes = "--" + Encoding.ASCII.GetString(boundary);
            using var body = new MemoryStream();
            void Write(string s)
            {
                var b = Encoding.UTF8.GetBytes(s);
                body.Write(b, 0, b.Length);
            }
            foreach (var section in multipartFormSections)
            {
                Write(dashes + "\r\n");
                var disposition = "Content-Disposition: form-data; name=\"" + section.sectionName + "\"";
                if (!string.IsNullOrEmpty(section.fileName))
                {
                    disposition += "; filename=\"" + section.fileName + "\"";
                }
                Write(disposition + "\r\n");
                if (!string.IsNullOrEmpty(section.contentType))
                {
                    Write("Content-Type: " + section.contentType + "\r\n");
                }
                Write("\r\n");
                var data = section.sectionData ?? Array.Empty<byte>();
                body.Write(data, 0, data.Length);
                Write("\r\n");
            }
            Write(dashes + "--\r\n");
            return body.ToArray();
        }

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            }
            _requestHeaders[name] = value;
        }

        public string GetRequestHeader(string name) => _requestHeaders.TryGetValue(name, out var value) ? value : null;

        public string GetResponseHeader(string name) => _responseHeaders != null && _responseHeaders.TryGetValue(name, out var value) ? value : null;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (_operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin a request more than once");
            }
            _operation = new UnityWebRequestAsyncOperation(this);
            _abort = new CancellationTokenSource();
            if (timeout > 0)
            {
                Task.Delay(TimeSpan.FromSeconds(timeout)).ContinueWith(_ =>
                {
                    if (!isDone)
                    {
                        _timedOut = true;
                        Cancel();
                    }
                });
            }
            _ = Run(_abort.Token);
            return _operation;
        }

        public void Abort() => Cancel();

        private void Cancel()
        {
            try
            {
                _abort?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private async Task Run(CancellationToken token)
        {
            long code = 0;
            Dictionary<string, string> headers = null;
            byte[] body = null;
            string failure = null;
            var outcome = Result.Success;
            try
            {
                using var message = new HttpRequestMessage(new HttpMethod(method), url);
                if (uploadHandler?.data != null)
                {
                    message.Content = new ByteArrayContent(uploadHandler.data);
                    if (!string.IsNullOrEmpty(uploadHandler.contentType))
                    {
                        message.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                    }
                }
                foreach (var header in _requestHeaders)
                {
                    if (message.Content != null && header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        message.Content.Headers.Remove(header.Key);
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    else
                    {
                        message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                using var response = await Client.SendAsync(message, HttpCompletionOption.ResponseContentRead, token).ConfigureAwait(false);
                code = (long)response.StatusCode;
                headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var h in response.Headers.Concat(response.Content.Headers))
                {
                    headers[h.Key] = string.Join(", ", h.Value);
                }
                body = await response.Content.ReadAsByteArrayAsync(token).ConfigureAwait(false);
                if (code >= 400)
                {
                    outcome = Result.ProtocolError;
                    failure = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
                }
            }
            catch (OperationCanceledException)
            {
                outcome = Result.ConnectionError;
                failure = _timedOut ? "Request timeout" : "Request aborted";
            }
            catch (HttpRequestException e)
            {
                outcome = Result.ConnectionError;
                // The text is the .NET exception message, not Unity's own wording such as "Cannot
                // resolve destination host".
                failure = e.InnerException?.Message ?? e.Message;
            }
            catch (Exception e) when (e is UriFormatException || e is InvalidOperationException || e is ArgumentException)
            {
                outcome = Result.ConnectionError;
                failure = e.Message;
            }
            PlayerLoopRunner.Post(() =>
            {
                responseCode = code;
                _responseHeaders = headers;
                if (body != null)
                {
                    downloadHandler?.Receive(body);
                }
                result = outcome;
                error = failure;
                isDone = true;
                _operation.Complete();
            });
        }

        public void Dispose()
        {
            Cancel();
            if (disposeDownloadHandlerOnDispose)
            {
                downloadHandler?.Dispose();
            }
            if (disposeUploadHandlerOnDispose)
            {
                uploadHandler?.Dispose();
            }
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; }
    }
}
