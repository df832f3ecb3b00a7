/*
 * Sends GraphQL operations as multipart form posts over UnityWebRequest, returning responses as an
 * async stream. ExecuteAsync wraps one PostJsonAsync call in an enumerable that yields a single
 * response when enumerated. PostJsonAsync calls PostAsync, which runs AttemptAsync under the
 * shared transport policy and turns any exception into a RemoteZException, then parses the JSON
 * text. Each attempt builds a new request, refreshes the session first when an identity store is
 * registered, and reports transient or final failures back to the policy. A static helper posts a
 * keepalive request through the browser bridge.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using IZ.Client;
using IZ.Client.Queries;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Json;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib.Networking;
using Lib.UniTasks;
using StrawberryShake;
using Veldetro.Client;
using UnityEngine;
using UnityEngine.Networking;

namespace Lib.GraphQl
{
	public class UnityHttpConnection : LogicBase,IHttpConnection {

		public UnityHttpConnection(IZContext context) 
			: base(context) { }

		/// <summary>
		/// Errors caught in PostAsync come back inside the Response instead of being thrown during
		/// enumeration.
		/// </summary>
		public IAsyncEnumerable<Response<JsonDocument>> ExecuteAsync(OperationRequest request)
			=>new UnityHttpResponse(Context,UniTaskAsyncEnumerable.Create<Response<JsonDocument>>(async (writer, token) =>
			{
				var response = await PostJsonAsync(request);
				await writer.YieldAsync(response);
			}));

		private async UniTask<Tuple<RemoteZException, string>> PostAsync(OperationRequest opReq)
		{
			var policy=TuneTransport.Policy;
			// Replay safety is derived from the policy, the operation name, whether it is a query,
			// and its variables. The policy receives it together with the attempt delegate and a
			// UniTask delay used between attempts.
			var replaySafe=TuneTransport.IsReplaySafe(policy,opReq.Name,
				opReq.Document.Kind==OperationKind.Query,opReq.Variables);
			try
			{
				var json=await policy.RunAsync<string>(opReq.Name,replaySafe,
					attempt=>AttemptAsync(opReq,attempt),Log,wait=>UniTask.Delay(wait));
				return new Tuple<RemoteZException,string>(null,json);
			}
			catch (RemoteZException ex)
			{
				// Remote errors raised through the policy are returned as they are.
				return new Tuple<RemoteZException,string>(ex,null);
			}
			catch (System.IO.IOException ex)
			{
				// I/O errors are wrapped with their bare message and, unlike other exceptions, are
				// not logged.
				return new Tuple<RemoteZException, string>(new RemoteZException(Context, ex.Message), null);
			}
			catch (Exception ex)
			{
				TuneTransport.LogGraphQlFailure(Log,ex,opReq.Name);
				return new Tuple<RemoteZException, string>(new RemoteZException(Context, "[GQL] "+ex.Message), null);
			}
		}

		//One HTTP exchange for the shared policy – owns its UnityWebRequest, so a retry re-sends from
		//a clean request rather than re-sending an already-sent one.
		private async ZTask<TransferAttempt<string>> AttemptAsync(OperationRequest opReq,int attempt)
		{
			//Renew an access token that is about to lapse BEFORE sending, so this single exchange
			//carries a fresh-enough credential.
			var ids=ZContexts.GetService<IIdentityStore>(Context);
			if(ids!=null)
				await ids.EnsureFreshSessionAsync(opReq.Name);

			// Splits the operation into the JSON payload and any file uploads.
			var (request, uploads) = opReq.ToGraphRequest();
			string query = request.ToPayload();

			var forms = new List<IMultipartFormSection>();
			string url = Context.App.Gql;
			var ops = Encoding.ASCII.GetBytes(query);
			forms.Add(new MultipartFormDataSection("operations",ops));
			// The map field ties multipart parts to variables. With uploads it always names part 0
			// as variables.file; with none it is an empty object.
			forms.Add(new MultipartFormDataSection("map",uploads.Any()
				? "{ \"0\": [\"variables.file\"] }" : "{ }"));

			if (uploads.Any())
			{
				for (int i = 0; i < uploads.Count; i++)
				{
					var up = uploads[i];
					// The upload is copied as raw bytes, so binary content arrives unchanged.
					var content = new MemoryStream();
					await up.OpenReadStream().CopyToAsync(content);
					// Each file part is named by its index, so the first upload is part 0.
					forms.Add(new MultipartFormFileSection($"{i}", content.ToArray(), up.Name, null));
				}
			}

			// The generated boundary separates the operations, map and file parts in the multipart
			// body.
			var www = UnityWebRequest.Post(url, forms, UnityWebRequest.GenerateBoundary());

			try
			{
				var headers = ZQueries.GetHeaders(Context);
				if(opReq.Name=="RenewSession") //the refresh must not present the (expired) access token
					headers.Remove(ZHeaders.Authorization);
				foreach (var key in headers.Keys)
					www.SetRequestHeader(key, headers[key]);

				var ua=TuneUnity.Singleton.TestInstallUserAgent;
				if(ua!=null)
					www.SetRequestHeader("User-Agent",ua);

				ZContexts.Debug(Log,"[HTTP] GQL {op}",opReq.Name);
				// A null result means success; otherwise the failure carries a reason and whether
				// it is transient.
				var failure=await UnityTransfer.SendAsync(www,TuneTransport.Policy,Log,opReq.Name,attempt);
				// The body is read even on failure, so it can be attached to the exception.
				var json=www.downloadHandler?.text;
				ZContexts.Debug(Log,"[HTTP] GQL {op} completed",opReq.Name);

				// A success with no body is reported as a final failure rather than an OK result.
				if(failure==null)
					return json==null
						? TransferAttempt<string>.Failed(TransferFailure.Final("No data from OK response",
							new RemoteZException(Context, "No data from OK response")))
						:TransferAttempt<string>.Ok(json);

				var exception=new RemoteZException(Context,"[GQL] "+failure.Reason).WithResponseBody(json);
				//policy owns decision-making
				return TransferAttempt<string>.Failed(failure.Transient
					? TransferFailure.Connection(failure.Reason,exception)
					:TransferFailure.Final(failure.Reason,exception));
			}
			finally
			{
				// Disposed on every path, including exceptions from the send, since each attempt
				// owns its request.
				www.Dispose();
			}
		}

		//This is for keeping qraphql alive when ended and during
		public static bool PostKeepalive<TData>(IZContext context, IZResult<TData> request) where TData : class
		{
			// Only concrete ZResult requests can be turned into a keepalive; any other request
			// returns false.
			if(request is not ZResult<TData> zResult)
				return false;
			// The plan is loaded with an empty ResultSet for the method and its args. The
			// resulting payload and serialized headers go to the browser bridge, and its result is
			// returned.
			var emptyPlan=ExecutionPlan.Load(context, zResult.ParentClass, zResult.MethodName, new ResultSet());
			var query=new GraphExecutionDocument(new ExecutionResult(context, emptyPlan, zResult.Args))
				.ToOperationRequest().ToGraphRequest().Item1.ToPayload();
			var headers=ZJson.SerializeObject(ZQueries.GetHeaders(context),null);
			return BlazorBridge.PostKeepalive(context.App.Gql,headers,query);
		}

		private async UniTask<Response<JsonDocument>> PostJsonAsync(OperationRequest opReq)
		{
			var (exception,json)=await PostAsync(opReq);
			// An error yields a Response carrying the exception and no document.
			if(exception!=null)
				return new Response<JsonDocument>(null,exception);
			// The JSON string is re-encoded as UTF-8 so the stream-based deserializer can parse
			// it.
			return new Response<JsonDocument>(await JsonSerializer.DeserializeAsync<JsonDocument>(
				new MemoryStream(Encoding.UTF8.GetBytes(json))),null);
		}

	}

	/// <summary>
	/// Adapts the UniTask async enumerable to the standard IAsyncEnumerable that ExecuteAsync must
	/// return.
	/// </summary>
	internal class UnityHttpResponse : TransientObject, IAsyncEnumerable<Response<JsonDocument>>
	{
		private IUniTaskAsyncEnumerable<Response<JsonDocument>> _uniTaskAsync;
		private readonly UniTaskAsyncEnumerableToAsyncEnumerable<Response<JsonDocument>> _enumerable;

		public UnityHttpResponse(IZContext context,
			IUniTaskAsyncEnumerable<Response<JsonDocument>> async) : base(context)
		{
			_uniTaskAsync = async;
			_enumerable = new UniTaskAsyncEnumerableToAsyncEnumerable<Response<JsonDocument>>(async);
		}

		/// <summary>
		/// Enumeration, with its cancellation token, is delegated to the adapter built in the
		/// constructor.
		/// </summary>
		public IAsyncEnumerator<Response<JsonDocument>> GetAsyncEnumerator(
			CancellationToken cancellationToken = default)=>_enumerable.GetAsyncEnumerator(cancellationToken);
	}
}
