// Stand-in for the program's server: HTTP and GraphQL on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Data.Seeds;
using IZ.Core.Exceptions;
using IZ.Core.Json;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Analytics;
using Veldetro.Core.Api;
using Veldetro.Core.Auth;
using Veldetro.Core.Engagement;
using Veldetro.Core.Jams;
using Veldetro.Core.Notifications;
using Veldetro.Core.Payments;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Synths;

namespace Veldetro.Server
{
    /// <summary>
    /// Serves the program's API from its own type map and resolvers: each GraphQL request runs
    /// in a context of its own over one in-memory store, as the caller its token names.
    /// </summary>
    public class StandInServer : IDisposable
    {
        public const string AuthorizationHeader = "Authorization";

        public const string ClientIdHeader = "X-Client-Id";

        private readonly HttpListener _listener = new HttpListener();
        private readonly TcpListener _front;
        private readonly int _inner = FreePort();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();

        public ServerSettings Settings { get; }

        public IZTypeMap TypeMap { get; }

        public string Origin { get; }

        public ServerApp App { get; }

        public IServiceProvider Services { get; }

        public SessionBook Sessions { get; }

        public IZContext RootContext { get; }

        public ServerAssets Assets { get; }

        public UploadedFiles Files { get; } = new UploadedFiles();

        public LinkPages Pages { get; }

        public StandInServer(ServerSettings settings, IZTypeMap typeMap, Action<IServiceCollection> configure = null)
        {
            Settings = settings;
            TypeMap = typeMap;
            int port = settings.Port == 0 ? FreePort() : settings.Port;
            Origin = $"http://127.0.0.1:{port}";
            Sessions = new SessionBook(TimeSpan.FromMinutes(settings.AccessTokenMinutes), TimeSpan.FromDays(settings.RefreshTokenDays), Origin);
            Pages = new LinkPages(this);
            var services = new ServiceCollection()
                .AddSingleton<IZDataRepository, ZMemoryDataRepository>()
                .AddSingleton(typeMap)
                .AddSingleton(Sessions)
                .AddSingleton(settings)
                .AddSingleton(Files)
                .AddSingleton<IBrowserPushSubscriptions, PushSubscriptions>()
                .AddSingleton<IJamMessageDispatcher, JamMessages>()
                .AddSingleton<IEngagementSource, EngagementSource>()
                .AddSingleton(sp => new CompositionStore(RootContext))
                .AddSingleton<ICompositionStore>(sp => sp.GetRequiredService<CompositionStore>())
                .AddSingleton<IScoreProcessor>(sp => new ScoreProcessor(RootContext, sp.GetRequiredService<CompositionStore>()))
                .AddSingleton<IScoreVersionEditor, ScoreVersions>()
                .AddSingleton<SoundStorage>()
                .AddSingleton<ISoundFontEditor>(sp => sp.GetRequiredService<SoundStorage>())
                .AddSingleton<ISoundFontSamples>(sp => sp.GetRequiredService<SoundStorage>())
                .AddSingleton<AnalyticsIntake>()
                .AddSingleton<IAnalyticsIntake>(sp => sp.GetRequiredService<AnalyticsIntake>())
                .AddSingleton<IAnalyticsPermissionIntake>(sp => sp.GetRequiredService<AnalyticsIntake>())
                .AddSingleton<IPaymentManager>(sp => new UnpaidPayments(RootContext, Origin))
                .AddSingleton<ZApp>(sp => App);
            configure?.Invoke(services);
            Services = services.BuildServiceProvider();
            App = new ServerApp(Origin, () => Services);
            RootContext = new ZContext(Services, App.Log);
            Assets = new ServerAssets(RootContext, Path.Combine(AppContext.BaseDirectory, "Resources")) { Origin = Origin };
            App.Storage = new ApplicationStorage("Veldetro", Directory.CreateTempSubdirectory($"veldetro-server-{port}-").FullName, Assets, null);
            CopyFolder(Assets.ResourceDirectory, Assets.AssetDirectory);
            _listener.Prefixes.Add($"http://127.0.0.1:{_inner}/");
            _front = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>
        /// A context for one request, acting for an identity (or for nobody), with its own
        /// sign-in service.
        /// </summary>
        public ZContext CreateContext(IZIdentity identity)
        {
            var services = new RequestServices(Services);
            var context = new ZContext(services, App.Log, _stop.Token) { CurrentIdentity = identity };
            services.Authenticator = new ServerAuthenticator(context, Sessions, Settings);
            return context;
        }

        /// <summary>Writes each seed into the store, in order; a failing seed is logged and skipped.</summary>
        public async Task Seed(IEnumerable<IDataSeed> seeds)
        {
            foreach (IDataSeed seed in seeds)
            {
                try
                {
                    await seed.SeedAsync(RootContext);
                }
                catch (Exception e)
                {
                    ZContexts.Warning(RootContext, e, "[SEED] failed: {seed}", seed.GetType());
                }
            }
        }

        /// <summary>
        /// Makes the settings' administrators, then listens: the HttpListener on a port of its own, and only then the
        /// port of the origin, whose connections are piped to it. The runtime's HttpListener dies (ArgumentNullException)
        /// when a client connects while it starts, as a launcher polling the origin does.
        /// </summary>
        public void Start()
        {
            foreach (SignUpArgs admin in Settings.Administrators)
            {
                Sessions.AddAdministrator(RootContext, admin).GetAwaiter().GetResult();
                ZContexts.Information(RootContext, "[SERVER] administrator {username} <{email}>", admin.Username, admin.Email);
            }
            _listener.Start();
            _front.Start();
            ZContexts.Information(RootContext, "[SERVER] listening on {origin}", Origin);
            Task.Run(Listen);
            Task.Run(Forward);
        }

        private async Task Forward()
        {
            while (!_stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await _front.AcceptTcpClientAsync(_stop.Token);
                }
                catch (Exception) when (_stop.IsCancellationRequested)
                {
                    return;
                }
                catch (SocketException)
                {
                    continue;
                }
                _ = Task.Run(async () =>
                {
                    using (client)
                    using (var inner = new TcpClient())
                    {
                        client.NoDelay = inner.NoDelay = true;
                        await inner.ConnectAsync(IPAddress.Loopback, _inner);
                        await Task.WhenAny(client.GetStream().CopyToAsync(inner.GetStream()), inner.GetStream().CopyToAsync(client.GetStream()));
                    }
                });
            }
        }

        private async Task Listen()
        {
            while (!_stop.IsCancellationRequested)
            {
                HttpListenerContext http;
                try
                {
                    http = await _listener.GetContextAsync();
                }
                catch (Exception) when (_stop.IsCancellationRequested || !_listener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Serve(http));
            }
        }

        private async Task Serve(HttpListenerContext http)
        {
            HttpListenerRequest request = http.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            try
            {
                if (path == "/graphql" && request.IsWebSocketRequest)
                {
                    await new SubscriptionSocket(this).Run(http);
                    return;
                }
                if (path == "/graphql" && request.HttpMethod == "POST")
                {
                    byte[] body = await ReadBody(request);
                    StrongBox<bool> jamMessages = JamMessages.HoldWhileAnswering();
                    await Reply(http, 200, "application/json", await Execute(request.ContentType, body, request.Headers[AuthorizationHeader], request.Headers[ClientIdHeader]));
                    if (jamMessages.Value && Services.GetService(typeof(IJamMessageDispatcher)) is JamMessages jams)
                    {
                        await jams.Send();
                    }
                    return;
                }
                if (path == "/appsettings" && request.HttpMethod == "GET")
                {
                    await Reply(http, 200, "application/json", ZApiJson.Serialize(ClientSettings()));
                    return;
                }
                if (path == "/api/traffic" && request.HttpMethod == "GET")
                {
                    TrackingPolicy policy = TrackingPolicyEvaluator.Evaluate(null, null, TrackingSurface.Native);
                    await Reply(http, 200, "application/json", new TrackingVerdict
                    {
                        TrafficType = Settings.TrafficType,
                        Reason = IPAddress.IsLoopback(request.RemoteEndPoint.Address) ? "loopback" : "remote",
                        Policy = policy.Kind,
                        PolicyVersion = policy.Version,
                        Purposes = policy.Purposes,
                    }.SerializeObject());
                    return;
                }
                if (request.HttpMethod == "PUT" && path.StartsWith("/uploads/"))
                {
                    byte[] body = await ReadBody(request);
                    Files.Put(path, request.ContentType, body);
                    await Reply(http, 200, "text/plain", "");
                    return;
                }
                if (request.HttpMethod == "GET" && (path.StartsWith("/uploads/") || path.StartsWith("/api/synths/files/")))
                {
                    if (await Identify(request.Headers[AuthorizationHeader], null) == null)
                    {
                        await Reply(http, 401, "text/plain", "Log in to download this file");
                        return;
                    }
                    string key = path.StartsWith("/uploads/") ? path : "/uploads/synths/" + path.Substring("/api/synths/files/".Length);
                    if (!Files.TryGet(key, out (string ContentType, byte[] Bytes) file))
                    {
                        await Reply(http, 404, "text/plain", "No such file");
                        return;
                    }
                    await Reply(http, 200, file.ContentType, file.Bytes);
                    return;
                }
                if (await Pages.Answer(request.HttpMethod, path, request.QueryString,
                        request.HttpMethod == "POST" && (path == LinkPages.ResetPath || path == LinkPages.ChangePasswordPath) ? System.Web.HttpUtility.ParseQueryString(Encoding.UTF8.GetString(await ReadBody(request))) : null) is { } page)
                {
                    await Reply(http, page.Status, "text/html", page.Html);
                    return;
                }
                if (request.HttpMethod == "POST" && path.StartsWith("/downloads/purchases/"))
                {
                    await Purchase(http, path.Substring("/downloads/purchases/".Length));
                    return;
                }
                if (request.HttpMethod == "GET" && SoundFontRules.IsUserFileKey(path.TrimStart('/')) && Files.TryGet(path, out (string ContentType, byte[] Bytes) saved))
                {
                    await Reply(http, 200, saved.ContentType, saved.Bytes);
                    return;
                }
                string asset = request.HttpMethod == "GET" ? Assets.Find(Uri.UnescapeDataString(path)) : null;
                if (asset != null)
                {
                    await Reply(http, 200, ContentType(asset), await File.ReadAllBytesAsync(asset));
                    return;
                }
                await Reply(http, 404, "text/plain", $"No {request.HttpMethod} {path} here");
            }
            catch (Exception e)
            {
                ZContexts.Warning(RootContext, e, "[SERVER] {method} {path} failed", request.HttpMethod, path);
                try
                {
                    await Reply(http, 500, "text/plain", e.Message);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A GraphQL request body run as the caller its token (or its install's visitor) names:
        /// the answer's JSON, or the JSON of the error that stopped it.
        /// </summary>
        public async Task<string> Execute(string contentType, byte[] body, string authorization, string clientId)
        {
            GraphRequest graph;
            try
            {
                graph = GraphRequest.FromBody(contentType, body);
            }
            catch (Exception e)
            {
                return ExecutionRequest.WriteError(new ParameterZException(RootContext, e.Message, e), null);
            }
            try
            {
                ZContext context = CreateContext(null);
                context.CurrentIdentity = await Identify(authorization, clientId);
                ExecutionRequest request = Prepare(context, graph);
                string answer = await request.Execute();
                ZContexts.Debug(RootContext, "[GQL] {field} for {user}", graph.Field, context.CurrentIdentity?.IZUser?.Id);
                return answer;
            }
            catch (Exception e)
            {
                ZContexts.Information(RootContext, "[GQL] {field} refused: {message}", graph.Field, e.Message);
                return ExecutionRequest.WriteError(e, graph.Field);
            }
        }

        /// <summary>
        /// The request for a parsed operation, once the caller is allowed it, with the selection
        /// narrowed to the fields the operation asks for.
        /// </summary>
        public ExecutionRequest Prepare(IZContext context, GraphRequest graph)
        {
            var request = ExecutionRequest.Create(context, TypeMap, graph.Kind, graph.Field, graph.Arguments, graph.ResultSet);
            Authorize(context, request.Plan.Method.Authorize);
            Selections.Narrow(request.Plan.Selection, graph.Selection, graph.Fragments);
            return request;
        }

        /// <summary>
        /// The session a bearer token names (refused when it names none that is live), else the
        /// visitor session of the install the client id names, else nobody. Its user's stats are
        /// computed again for each request, as the program's server loads the user per request.
        /// </summary>
        public async Task<IZIdentity> Identify(string authorization, string clientId)
        {
            string token = authorization != null && authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
                ? authorization.Substring(7).Trim() : null;
            TuneSession session = !string.IsNullOrEmpty(token)
                ? Sessions.FindByAccessToken(token) ?? throw new AuthenticationException("The session has expired or was ended")
                : string.IsNullOrEmpty(clientId) ? null : await Sessions.VisitorFor(RootContext, clientId);
            if (session?.User != null)
            {
                session.User.Stats = null;
            }
            return session == null ? null : new TuneUserIdentity(RootContext, session, "127.0.0.1");
        }

        private static void Authorize(IZContext context, IApiAuthorize authorize)
        {
            if (authorize == null || authorize.Policy == null || authorize.Policy == ZPolicy.None)
            {
                return;
            }
            IZUser user = context.CurrentIdentity?.IZUser;
            if (user == null)
            {
                throw new ParameterZException(context, "Not logged in");
            }
            ZUserRole least = authorize.Policy switch
            {
                ZPolicy.UnconfirmedUser or ZPolicy.CurrentUser => ZUserRole.Unconfirmed,
                ZPolicy.ConfirmedUser => ZUserRole.User,
                ZPolicy.Admin => ZUserRole.Admin,
                _ => ZUserRole.Visitor,
            };
            if (user.Role == ZUserRole.Unconfirmed && least > ZUserRole.Unconfirmed && least < ZUserRole.Admin)
            {
                throw new ParameterZException(context, "Confirm your email address first") { Reason = nameof(TuneErrorReason.ConfirmEmail) };
            }
            if (user.Role < least || authorize.Roles is { Length: > 0 } roles && !roles.Contains(user.Role))
            {
                throw new ParameterZException(context, "Not allowed");
            }
        }

        private Dictionary<string, object> ClientSettings() => new Dictionary<string, object>
        {
            ["url"] = App.Url,
            ["apiUrl"] = App.ApiUrl,
            ["gql"] = App.Gql,
            ["auth"] = new Dictionary<string, object> { ["publicUrl"] = Origin, ["privateUrl"] = Origin },
            ["sessionRenewalContract"] = Settings.SessionRenewalContract,
            ["downloadSignupEnabled"] = false,
            ["trafficType"] = Settings.TrafficType,
        };

        private async Task Purchase(HttpListenerContext http, string route)
        {
            IZIdentity identity = await Identify(http.Request.Headers[AuthorizationHeader], null);
            if (identity?.IZUser == null)
            {
                await Reply(http, 401, "text/plain", "Log in to buy this download");
                return;
            }
            string product = route.Split('/')[0];
            var payments = Services.GetRequiredService<IPaymentManager>() as UnpaidPayments;
            if (payments == null || !payments.IsPaid(identity.IZUser.Id, product))
            {
                await Reply(http, 403, "text/plain", "This download has not been paid for");
                return;
            }
            string key = "/uploads/purchases/" + route;
            await (Files.TryGet(key, out (string ContentType, byte[] Bytes) file) ? Reply(http, 200, file.ContentType, file.Bytes) : Reply(http, 404, "text/plain", "No such file"));
        }

        private static string ContentType(string file) => Path.GetExtension(file).ToLowerInvariant() switch
        {
            ".json" => "application/json",
            ".md" or ".txt" => "text/plain; charset=utf-8",
            ".xml" => "application/xml",
            ".png" => "image/png",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".sf2" => "audio/x-soundfont",
            _ => "application/octet-stream",
        };

        private static async Task<byte[]> ReadBody(HttpListenerRequest request)
        {
            using var buffer = new MemoryStream();
            await request.InputStream.CopyToAsync(buffer);
            return buffer.ToArray();
        }

        private static Task Reply(HttpListenerContext http, int status, string contentType, string text) =>
            Reply(http, status, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));

        private static async Task Reply(HttpListenerContext http, int status, string contentType, byte[] bytes)
        {
            http.Response.StatusCode = status;
            http.Response.ContentType = contentType;
            http.Response.ContentLength64 = bytes.Length;
            await http.Response.OutputStream.WriteAsync(bytes);
            http.Response.Close();
        }

        /// <summary>Copies a folder's files, so that the seeds write into this server's own assets.</summary>
        private static void CopyFolder(string source, string target)
        {
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(target, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            _stop.Cancel();
            _front.Stop();
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
            _listener.Close();
            App.Dispose();
            Directory.Delete(App.Storage.UserDir, true);
        }
    }
}
