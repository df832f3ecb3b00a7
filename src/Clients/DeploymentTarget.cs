/*
 * Describes one development deployment of a wip/ branch at a given commit, build and attempt, and
 * derives each name the deployment uses from it: namespace, attempt id, database names, artifact
 * prefix and three https origins. A target can be built directly, or parsed from four-line build
 * metadata, from a compact identity string or from four environment variables. Each parse path
 * ends in the constructor, whose validation is the one gate. ToBuildMetadata and Identity are the
 * text forms the two parsers read back, and BranchFromAppOrigin maps an app origin back to its
 * branch.
 */
using System;
using System.Globalization;

namespace Veldetro.Clients;

public sealed class DeploymentTarget
{
	/// <summary>
	/// Caps the part after wip/ so derived names stay short; with 36 characters the unhashed
	/// database name can reach 49, which DatabaseNameFor then shortens.
	/// </summary>
	public const int MaxPlanSlugLength = 36;
	/// <summary>
	/// Upper bound enforced by DatabaseNameFor; ValidateCommitSha also compares against it as the
	/// required SHA length of 40.
	/// </summary>
	public const int MaxDatabaseNameLength = 40;

	public string PlanBranch { get; }
	public string PlanSlug { get; }
	public string CommitSha { get; }
	public int BuildNumber { get; }
	public int Attempt { get; }
	public string Key { get; }
	public string KubernetesNamespace { get; }
	public string AttemptId { get; }
	public string DatabaseName { get; }
	public string AuthDatabaseName => DatabaseName + "_auth";
	public string ArtifactPrefix { get; }
	public string Identity { get; }
	public string AppOrigin { get; }
	public string AuthOrigin { get; }
	public string AssetsOrigin { get; }

	/// <summary>
	/// Writes the four fields one per line with a trailing newline, in the order ParseBuildMetadata
	/// reads them; invariant culture keeps the numbers parseable on any machine.
	/// </summary>
	public string ToBuildMetadata() =>
		PlanBranch + "\n" + CommitSha + "\n" + BuildNumber.ToString(CultureInfo.InvariantCulture) + "\n" +
		Attempt.ToString(CultureInfo.InvariantCulture) + "\n";

	public static DeploymentTarget ParseBuildMetadata(string value)
	{
		// Null and overlong input are rejected before any splitting.
		if (value == null || value.Length > 256)
			throw new ArgumentException("Invalid deployment metadata.");
		// Trailing CR/LF is dropped first so the trailing newline from ToBuildMetadata does not
		// create a fifth, empty part; CRLF is then normalized so Windows line endings also give
		// four parts.
		string[] parts = value.TrimEnd('\r', '\n').Replace("\r\n", "\n").Split('\n');
		// NumberStyles.None accepts digits only, so signs, spaces and separators fail here; a
		// value of 0 parses but the constructor rejects it.
		if (parts.Length != 4 || !int.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture,
			out int buildNumber) || !int.TryParse(parts[3], NumberStyles.None, CultureInfo.InvariantCulture, out int attempt))
			throw new ArgumentException("Invalid deployment metadata.");
		return new DeploymentTarget(parts[0], parts[1], buildNumber, attempt);
	}

	public static DeploymentTarget ParseIdentity(string value)
	{
		if (value == null || value.Length > 160) throw new ArgumentException("Invalid deployment identity.");
		// Splits on both '@' and ':', so wip/abc@<sha>:12:2 gives four parts; a valid branch
		// cannot contain either character, since the slug allows only lowercase letters, digits
		// and hyphens.
		string[] parts = value.Split('@', ':');
		if (parts.Length != 4) throw new ArgumentException("Invalid deployment identity.");
		// Rejoining with newlines reuses the metadata parser's number checks and the constructor's
		// validation.
		return ParseBuildMetadata(string.Join("\n", parts));
	}

	public static DeploymentTarget FromEnvironment()
	{
		string branch = Environment.GetEnvironmentVariable("CALROTEC_DEPLOY_BRANCH");
		string commit = Environment.GetEnvironmentVariable("CALROTEC_DEPLOY_SHA");
		string build = Environment.GetEnvironmentVariable("CALROTEC_DEPLOY_BUILD");
		string attempt = Environment.GetEnvironmentVariable("CALROTEC_DEPLOY_ATTEMPT");
		// Null only when all four variables are unset; if just some are set, the missing ones
		// concatenate as empty text and parsing throws instead.
		if (branch == null && commit == null && build == null && attempt == null) return null;
		return ParseBuildMetadata(branch + "\n" + commit + "\n" + build + "\n" + attempt);
	}

	public static string BranchFromAppOrigin(string value)
	{
		// Hosts outside the development domain give null rather than an error, so callers can
		// probe any origin.
		if (!Uri.TryCreate(value, UriKind.Absolute, out Uri uri) || !uri.Host.EndsWith(".dev.calrotec.example", StringComparison.Ordinal))
			return null;
		// A host inside the domain with another scheme, a non-default port or user info is an
		// error, not a miss.
		if (uri.Scheme != Uri.UriSchemeHttps || !uri.IsDefaultPort || uri.UserInfo.Length != 0)
			throw new ArgumentException("Invalid development origin.");
		string planBranch = "wip/" + uri.Host.Substring(0, uri.Host.Length - ".dev.calrotec.example".Length);
		ValidatePlanBranch(planBranch);
		return planBranch;
	}

	/// <summary>
	/// Each origin builder validates the branch and embeds only the slug, so an invalid branch
	/// throws instead of producing a URL.
	/// </summary>
	public static string AppOriginForBranch(string branch) =>
		"https://" + ValidatePlanBranch(branch) + ".dev.calrotec.example";
	public static string AuthOriginForBranch(string branch) =>
		"https://" + ValidatePlanBranch(branch) + ".auth-dev.calrotec.example";
	public static string AssetsOriginForBranch(string branch) =>
		"https://" + ValidatePlanBranch(branch) + ".assets-dev.calrotec.example";

	public DeploymentTarget(string planBranch, string commitSha, int buildNumber, int attempt)
	{
		// Validation runs before any property is set, so a bad argument never yields a partly
		// built target.
		PlanSlug = ValidatePlanBranch(planBranch);
		CommitSha = ValidateCommitSha(commitSha);
		if (buildNumber <= 0) throw new ArgumentOutOfRangeException(nameof(buildNumber), "Build number must be positive.");
		if (attempt <= 0) throw new ArgumentOutOfRangeException(nameof(attempt), "Attempt must be positive.");

		PlanBranch = planBranch;
		BuildNumber = buildNumber;
		Attempt = attempt;
		string buildText = BuildNumber.ToString(CultureInfo.InvariantCulture);
		string attemptText = Attempt.ToString(CultureInfo.InvariantCulture);
		Key = PlanSlug;
		KubernetesNamespace = "dev-" + Key;
		// For slug abc, build 12 and attempt 2 this gives dev-abc-12-a2.
		AttemptId = "dev-" + Key + "-" + buildText + "-a" + attemptText;
		DatabaseName = DatabaseNameFor(Key);
		ArtifactPrefix = "wip/" + PlanSlug;
		// Same shape ParseIdentity splits; at most 103 characters, under that parser's 160 limit.
		Identity = PlanBranch + "@" + CommitSha + ":" + buildText + ":" + attemptText;
		AppOrigin = AppOriginForBranch(planBranch);
		AuthOrigin = AuthOriginForBranch(planBranch);
		AssetsOrigin = AssetsOriginForBranch(planBranch);
	}

	private static string DatabaseNameFor(string key)
	{
		// Hyphens become underscores; the prefix is 13 characters, so slugs up to 27 characters
		// keep this plain name within 40.
		string plain = "calrotec_dev_" + key.Replace('-', '_');
		if (plain.Length <= MaxDatabaseNameLength) return plain;
		// Longer names are cut and suffixed with a 32-bit FNV-1a hash of the whole slug, so slugs
		// sharing their first 18 characters are told apart by the hash.
		uint hash = 2166136261;
		// unchecked lets the multiplication wrap modulo 2^32 even in a checked build.
		foreach (char character in key) unchecked { hash = (hash ^ character) * 16777619; }
		// 31 characters, less any trailing underscores, plus '_' and 8 hex digits keeps the result
		// at 40 or fewer.
		return plain.Substring(0, 31).TrimEnd('_') + "_" + hash.ToString("x8", CultureInfo.InvariantCulture);
	}

	private static string ValidatePlanBranch(string planBranch)
	{
		if (planBranch == null) throw new ArgumentNullException(nameof(planBranch));
		if (!planBranch.StartsWith("wip/", StringComparison.Ordinal))
			throw new ArgumentException("Plan branch must start with 'wip/'.", nameof(planBranch));
		// Only the slug is returned; callers build names and hosts from it.
		string slug = planBranch.Substring("wip/".Length);
		if (slug.Length == 0 || slug.Length > MaxPlanSlugLength)
			throw new ArgumentException("Plan branch slug has an unsupported length.", nameof(planBranch));
		// Edge characters must be letters or digits, so a slug cannot start or end with a hyphen.
		if (!IsDnsAlphaNumeric(slug[0]) || !IsDnsAlphaNumeric(slug[slug.Length - 1]))
			throw new ArgumentException("Plan branch slug must start and end with a lowercase letter or digit.", nameof(planBranch));
		foreach (char character in slug)
			if (!IsDnsAlphaNumeric(character) && character != '-')
				throw new ArgumentException("Plan branch slug must be a lowercase DNS label.", nameof(planBranch));
		return slug;
	}

	private static string ValidateCommitSha(string commitSha)
	{
		if (commitSha == null) throw new ArgumentNullException(nameof(commitSha));
		if (commitSha.Length != MaxDatabaseNameLength) throw new ArgumentException(
			"Commit SHA must be 40 lowercase hexadecimal characters.", nameof(commitSha));
		foreach (char character in commitSha)
			if (!((character >= '0' && character <= '9') || (character >= 'a' && character <= 'f')))
				throw new ArgumentException("Commit SHA must be 40 lowercase hexadecimal characters.", nameof(commitSha));
		return commitSha;
	}

	/// <summary>
	/// Lowercase ASCII letters and digits only; uppercase is rejected.
	/// </summary>
	private static bool IsDnsAlphaNumeric(char character) =>
		(character >= 'a' && character <= 'z') || (character >= '0' && character <= '9');
}
