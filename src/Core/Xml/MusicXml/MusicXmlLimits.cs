using System.IO;
using System.Xml;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace Veldetro.Core.Xml.MusicXml;

public static class MusicXmlLimits
	{
		// Bounds on a parsed score, checked before the score object
		// model is built or anything else walks the nodes.
		// Parts per score.
		public const int MaxParts = 64;
		// Measures counted across all parts.
		public const int MaxMeasures = 5000;
		// Notes counted across all parts.
		public const int MaxNotes = 200000;
		// System.Xml recurses once per element level, so the depth
		// cap is the stack guard against deeply nested input.
		public const int MaxXmlDepth = 128;

		// The read settings for the pre-count: DTD processing prohibited
		// with no XmlResolver makes internal-entity and external-entity
		// documents fail before any expansion, and comments are skipped.
		public static XmlReaderSettings XmlSettings()
		{
			return new XmlReaderSettings
			{
				DtdProcessing = DtdProcessing.Prohibit,
				XmlResolver = null,
				MaxCharactersFromEntities = 0,
				IgnoreComments = true
			};
		}

		// One bounded stream over the raw bytes: counts the three
		// element kinds as they open and fails the instant a bound is
		// crossed, so an over-cap score is never walked into objects.
		// Malformed XML surfaces here as a ParameterZException.
		public static void Count(IZContext context, byte[] bytes)
		{
			using var stream = new MemoryStream(bytes, false);
			using var reader = XmlReader.Create(stream, XmlSettings());
			var parts = 0;
			var measures = 0;
			var notes = 0;

			try
			{
				while (reader.Read())
				{
					// Checked on every node, not just elements, so deep text or other nodes also
					// trip the cap.
					if (reader.Depth > MaxXmlDepth)
					{
						throw new ParameterZException(
							context, $"XML depth {reader.Depth} over the {MaxXmlDepth} cap", null);
					}
					if (reader.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					var name = reader.LocalName;

					if (string.Equals(name, "score-part", System.StringComparison.Ordinal))
					{
						parts++;
					}
					else if (string.Equals(name, "measure", System.StringComparison.Ordinal))
					{
						measures++;
					}
					else if (string.Equals(name, "note", System.StringComparison.Ordinal))
					{
						notes++;
					}
					// Checked after each element, so the count that first crosses a bound throws;
					// exactly 64 parts still passes.
					if (parts > MaxParts || measures > MaxMeasures || notes > MaxNotes)
					{
						throw new ParameterZException(context, BoundMessage(parts, measures, notes), null);
					}
				}
			}
			catch (XmlException e)
			{
				// Wrapping keeps callers to one exception type for bad input, with the XML error
				// kept as the inner exception.
				throw new ParameterZException(context, $"malformed XML: {e.Message}", e);
			}
		}

		public static string BoundMessage(int parts, int measures, int notes)
		{
			// Only the first bound crossed is reported, in the order parts, measures, notes; notes
			// is the fallback, so callers must pass counts where at least one bound is exceeded.
			if (parts > MaxParts)
			{
				return $"{parts} parts, over the {MaxParts} cap";
			}
			if (measures > MaxMeasures)
			{
				return $"{measures} measures, over the {MaxMeasures} cap";
			}
			return $"{notes} notes, over the {MaxNotes} cap";
		}
	}
