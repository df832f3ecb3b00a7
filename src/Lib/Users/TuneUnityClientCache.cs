/*
 * Places the client cache directory in a "cache" subfolder, under the smoke-state directory when
 * one is set or else under Unity's persistent data path, and creates it if missing. The public
 * constructor supplies these real values; the internal one takes them as parameters.
 */
using IZ.Core.Contexts;
using System.IO;
using Cysharp.Threading.Tasks;
using IZ.Client;
using Veldetro.Client;
using UnityEngine;
using Veldetro.Core.Sitemap;

namespace Lib.Users;

public class TuneUnityClientCache : TuneClientCache
{
	public TuneUnityClientCache(IZContext context)
		: this(context, Application.persistentDataPath, TuneUnityApp.SmokeState)
	{
	}

	internal TuneUnityClientCache(
		IZContext context,
		string persistentDataPath,
		NativeSmokeState smokeState)
		: base(context)
	{
		DiskPath = Path.Combine(
			smokeState?.DirectoryPath ?? persistentDataPath,
			"cache");
		if (!Directory.Exists(DiskPath)) Directory.CreateDirectory(DiskPath);
	}

	public sealed override string DiskPath { get; }
}
