/*
 * Downloads the bytes of a synth file that has a canonical asset id and caches them on disk under
 * a path named by that id. Read sends an authorized GET through the shared transport policy, which
 * runs GetOnce with an attempt number for each try. Cache returns an existing file without any
 * request; otherwise it downloads, writes a .part file and moves it into place.
 */
using System;
using System.IO;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib.Networking;
using Veldetro.Core.Synths;
using UnityEngine.Networking;

namespace Veldetro.Client
{
	/// <summary>Fetches a canonical upload's bytes once and keeps them on the
	/// device: the file is written beside its target and then moved into place.</summary>
	public static class HeldSynthFiles
	{
		public const string GetOperation = "HeldSynthFileGet";

		/// <summary>
		/// The id is escaped, so an id such as "a b" becomes a%20b in the route.
		/// </summary>
		public static string Route(string fileId) => "/api/synths/files/" + Uri.EscapeDataString(fileId);

		public static async ZTask<byte[]> Read(IZContext context, InstrumentSynthFile file)
		{
			if (string.IsNullOrEmpty(file.CanonicalAssetId)) throw new ArgumentException("Not a canonical upload");
			var policy = TuneTransport.Policy;
			return await policy.RunAsync(GetOperation, policy.IsRetrySafe(GetOperation, true),
				n => GetOnce(context, context.App.ApiUrl.TrimEnd('/') + Route(file.Id), n), context.Log);
		}

		public static string RelativePath(InstrumentSynthFile file) =>
			Path.Combine("synths", "held", (file.CanonicalAssetId ?? throw new ArgumentException("Not a canonical upload")) + ".sf2");

		public static async ZTask<string> Cache(IZContext context, InstrumentSynthFile file)
		{
			var target = context.App.Storage.Assets.GetAssetPath(RelativePath(file));
			if (File.Exists(target)) return target;
			var data = await Read(context, file);
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			var part = target + ".part";
			File.WriteAllBytes(part, data);
			// If another caller placed the target while this one was downloading, that copy is
			// kept and this part file is removed.
			if (File.Exists(target)) File.Delete(part); else File.Move(part, target);
			return target;
		}

		static async ZTask<TransferAttempt<byte[]>> GetOnce(IZContext context, string url, int attempt)
		{
			using var req = UnityWebRequest.Get(url);
			AddBearer(context, value => req.SetRequestHeader("Authorization", value));
			var failure = await UnityTransfer.SendAsync(req, TuneTransport.Policy, context.Log, GetOperation, attempt);
			// A null failure means success; the body is read here, before the using declaration
			// disposes the request.
			return failure == null ? TransferAttempt<byte[]>.Ok(req.downloadHandler.data)
				: TransferAttempt<byte[]>.Failed(failure);
		}

		static void AddBearer(IZContext context, Action<string> set) => ScoreUploads.AddBearer(context, set);
	}
}
