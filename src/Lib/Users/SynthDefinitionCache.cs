/*
 * Holds the public synthesizer catalog and the user's own synths. Startup first tries a local
 * copy: the user cache, then the bundled catalog text. If that yields any synths, the server
 * refresh runs in the background; otherwise Startup awaits the server load and times it. File
 * lookups and category defaults go through SynthSeed. The _synthsLoaded flag gates
 * SynthesizerFileById and WaitUntilSynthsLoaded.
 */
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using IZ.Core.Contexts;
using IZ.Core.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Client;
using Veldetro.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;

namespace Lib.Users;

public class SynthDefinitionCache : LogicBase, IDefineSynths
{
	readonly UnityIdentityStore _userManager;
	bool _synthsLoaded;

	public async UniTask<List<InstrumentSynthesizer>> LoadMySynths()
	{
		try
		{
			// On failure the warning is logged and MySynths keeps its previous value, which starts
			// as an empty list.
			var synths = await new AccountInstrumentClient(TuneUnity.Singleton).LoadMySynths(_userManager.CurrentUser?.Role, true);
			MySynths = synths;
		}
		catch (Exception ex)
		{
			ZContexts.Warning(Log, ex, "[SYNTH] mine failed");
		}

		return MySynths;
	}

	/// <summary>
	/// Waits until the public synths are loaded and the synth seed is stubbed.
	/// </summary>
	public UniTask WaitUntilSynthsLoaded() => UniTask.WaitUntil(() => _synthsLoaded && TuneLib.Find<SynthSeed>().IsStubbed);

	async UniTask LoadPublicSynths()
	{
		// Nothing is caught here: a failure reaches Startup's await, or goes unawaited when called
		// with Forget.
		PublicSynthesizers = await Context.App.Storage.Assets.GetResourceFromServer<List<InstrumentSynthesizer>>(SynthSeed.SynthPublicCatalogJsonResourcePath);
		// Each entry gets OnDeserialized with this context before the list is published.
		PublicSynthesizers.ForEach(s => s.OnDeserialized(Context));
		_synthsLoaded = true;
		// Writing back to the user cache lets the next LoadCachedSynths find the list.
		_userManager.Cache.PublicSynths = PublicSynthesizers;
	}

	public InstrumentSynthFile SynthesizerFileById(string id)
	{
		if (!_synthsLoaded)
		{
			return null;
		}

		// Resolve returns the file plus whether it fell back to the seed. A fallback logs the
		// known section file ids, and a null without fallback logs an error.
		var (file, fell) = TuneLib.Find<SynthSeed>().Resolve(PublicSynthesizers, id);
		if (fell)
		{
			ZContexts.Warning(Log, "[SYNTH] could not find {id}; fell back on seed ({public})", id,
				PublicSynthesizers.SelectMany(s => s.Sections).Select(s => s.SynthFile?.Id));
		}
		else if (file == null)
		{
			ZContexts.Error(Log, "[SYNTH] could not find {id} in cache or seed", id);
		}
		return file;
	}

	public InstrumentSynthesizer DefaultForInstrumentCategory(InstrumentCategory category)
	{
		// A catalog synth whose Id matches the seed's default for the category wins; otherwise
		// SynthSeed supplies its own default.
		if (SynthSeed.DefaultsForInstruments.TryGetValue(category, out var defaults) && PublicSynthesizers.FirstOrDefault(s => s.Id == defaults) is {} synth)
		{
			return synth;
		}

		return TuneLib.Find<SynthSeed>().DefaultForInstrumentCategory(category);
	}

	bool LoadCachedSynths()
	{
		try
		{
			// Local cache first; if that is empty, fall back to the catalog resource.
			PublicSynthesizers = _userManager.Cache.PublicSynths ?? new();
			if (!PublicSynthesizers.Any())
			{
				var json = Context.App.Storage.Assets.GetResourceText(SynthSeed.SynthPublicCatalogJsonResourcePath);
				// A missing resource leaves the list empty, and a null deserialization result
				// becomes an empty list.
				if (json is not null) PublicSynthesizers = ZJson.DeserializeObject<List<InstrumentSynthesizer>>(Context, json.Trim()) ?? new();
			}
			// Loaded only when at least one synth was found, so an empty local copy forces Startup
			// to await the server.
			_synthsLoaded = PublicSynthesizers.Any();
			return _synthsLoaded;
		}
		catch
		{
			// Any exception counts as not loaded, which sends Startup down the awaited server
			// path.
			return false;
		}
	}

	public async UniTask Startup()
	{
		if (LoadCachedSynths())
		{
			LoadPublicSynths().Forget();
		}
		else
		{
			TuneUnity.Singleton.StartTaskTimer(GetType().Name, nameof(LoadPublicSynths));
			await LoadPublicSynths();
			TuneUnity.Singleton.StopTaskTimer(GetType().Name, nameof(LoadPublicSynths));
		}
	}

	public List<InstrumentSynthesizer> PublicSynthesizers { get; private set; } = new();
	public List<InstrumentSynthesizer> MySynths { get; private set; } = new();

	public SynthDefinitionCache(UnityIdentityStore userManager) : base(userManager.Context)
	{
		_userManager = userManager;
	}
}
