/*
 * Decides whether the variables of a gradeFinish call carry a client attempt id that is a string
 * with non-whitespace text. It looks up the gf argument and requires its exerciseResponse to be a
 * map. The id is accepted on either level, and maps may arrive as dictionaries or as JSON object
 * text.
 */
using System.Collections.Generic;
using IZ.Core.Json;

namespace Veldetro.Client
{
	/// <summary>Whether a recorded <c>gradeFinish</c> operation carries a non-blank
	/// client attempt id, on the argument itself or on its exercise response.</summary>
	public static class GradeFinishReplay
	{
		const string Argument = "gf", ExerciseResponse = "exerciseResponse", AttemptId = "clientAttemptId";

		public static bool CarriesReplayKey(IReadOnlyDictionary<string, object> variables)
		{
			if (variables == null || !variables.TryGetValue(Argument, out var value)) return false;
			var gradeFinish = AsMap(value);
			if (gradeFinish == null || !gradeFinish.TryGetValue(ExerciseResponse, out var response))
				return false;
			var exerciseResponse = AsMap(response);
			// For example, gf without an id and exerciseResponse {clientAttemptId: "a1"} gives
			// true; an id of spaces on both levels, or an exerciseResponse that is plain text,
			// gives false.
			return exerciseResponse != null && (NonBlank(gradeFinish) || NonBlank(exerciseResponse));
		}

		static bool NonBlank(IReadOnlyDictionary<string, object> map) =>
			map.TryGetValue(AttemptId, out var value) &&
			value is string text && !string.IsNullOrWhiteSpace(text);

		/// <summary>Maps arrive either as dictionaries or as JSON object text.
		/// Normalize both.</summary>
		static Dictionary<string, object> AsMap(object value)
		{
			if (value == null) return null;
			if (value is IReadOnlyDictionary<string, object> read)
			{
				var copy = new Dictionary<string, object>(System.StringComparer.Ordinal);
				foreach (var pair in read) copy[pair.Key] = Plain(pair.Value);
				return copy;
			}
			// Any other value is taken as text; only text starting with '{' is parsed, and a parse
			// failure gives null rather than throwing.
			var json = value.ToString();
			if (string.IsNullOrEmpty(json) || json[0] != '{') return null;
			try
			{
				return ZJson.DeserializeObject<Dictionary<string, object>>(contextOrNull: null, json,
					new ZJsonSerializationOpts { ObjectsAsDictionaries = true, IgnoreNull = false });
			}
			catch (System.Exception) { return null; }
		}

		static object Plain(object value)
		{
			if (value == null) return null;
			// Nested strings stay as text even if they look like JSON, while other nested values
			// are converted when they are maps and kept unchanged otherwise.
			if (value is string) return value;
			return AsMap(value) ?? value;
		}
	}
}
