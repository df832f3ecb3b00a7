using System;
using System.Collections.Generic;
using System.Globalization;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.WebPages.Generators;

namespace Veldetro.Core.Localization;

/// The shell's visible chrome, kept in one place and resolved per request.
///
/// Labels are keyed and looked up here, with English as the fallback. A missing key degrades to
/// the key itself and is recorded for diagnostics, so a forgotten row is visible and never blanks
/// the screen.
public static class UiStrings
{
    /// How many distinct keys the diagnostics keep; overflow is counted, never allocated.
    public const int DiagnosticCap = 32;

    // The catalogue is written only at start-up, so these locks guard the diagnostics alone.
    private static readonly object Gate = new();
    /// <summary>
    /// Distinct missed keys in first-miss order; NoteMissing never lets this grow past
    /// DiagnosticCap.
    /// </summary>
    private static readonly List<string> Missing = new();
    /// <summary>
    /// Counts misses of new keys that arrived once Missing was full; a repeat of an already
    /// recorded key is not counted.
    /// </summary>
    private static int Overflow;
    private static string? LastMissing;

    public static bool HasKey(string key)
    {
        return key is not null && Rows.ContainsKey(key);
    }

    public static bool IsPlural(string key)
    {
        // Unlike HasKey, a null key is not guarded here and reaches the dictionary lookup
        // directly.
        return Rows.TryGetValue(key, out var row) && row.Plural;
    }

    /// The language's own name for itself.
    public static string Endonym(string? language)
    {
        // Any language the resolver does not map to "es" gets the English endonym, including null.
        return Canonical(language) == "es" ? "Español" : "English";
    }

    /// Resolve one shell string, falling back to English and then to the key itself.
    public static string Text(string? language, string key)
    {
        return Lookup(language, key, one: false);
    }

    /// Fill ordered `{N}` placeholders. Apostrophes and braces in the arguments are data, not sources.
    public static string Format(string? language, string key, params object[] args)
    {
        var text = Lookup(language, key, false);
        if (args is null || args.Length == 0) { return text; }

        // A row whose placeholders outrun the arguments, e.g. "{1}" with one argument, is logged
        // as missing and returned unformatted rather than thrown.
        try { return string.Format(CultureInfo.InvariantCulture, text, args); }
        catch (FormatException) { NoteMissing(key); return text; }
    }

    /// A count of one (or minus one) takes the singular form; every other count the plural.
    public static string Plural(string? language, string key, int count)
    {
        // Only plus or minus one picks the singular, so zero takes the plural: Plural(en, "notes",
        // 0) gives "0 notes".
        var text = Lookup(language, key, one: Math.Abs(count) == 1);
        // The count is the only argument, so plural rows may use only "{0}".
        try { return string.Format(CultureInfo.InvariantCulture, text, count); }
        catch (FormatException) { NoteMissing(key); return text; }
    }

    /// Note name under the active locale; English stays NoteProperNames' own spelling.
    public static string NoteName(string? language, NoteProperName note)
    {
        return Canonical(language) == "es" ? SpanishMusic.Note(note)
            : NoteProperNames.ToNoteString(note);
    }

    /// Full key label under the active locale. Spanish reuses SpanishMusic.KeyName;
    /// English keeps KeySignature.GetName's surface.
    public static string KeyName(string? language, KeySignature key)
    {
        return Canonical(language) == "es" ? SpanishMusic.KeyName(key)
            : key.GetName(" ");
    }

    /// Chord label under the active locale. English is ChordSpelling.Name;
    /// Spanish passes the chord through SpanishMusic.ChordName.
    public static string ChordName(string? language, ChordSpelling chord)
    {
        return Canonical(language) == "es" ? SpanishMusic.ChordName(chord)
            : chord.Name;
    }

    private static string Canonical(string? language)
    {
        return LocaleResolver.Canonical(language);
    }

    //=====================================================================================================
    private static string Lookup(string? language, string key, bool one)
    {
        // An unknown or null key still goes through Resolve so the miss is recorded and the key is
        // returned.
        if (key is not null && Rows.TryGetValue(key, out var row) && row is not null)
        {
            return Resolve(language, key, one, row.En, row.Es, row.EnOne, row.EsOne);
        }
        return Resolve(language, key, one, null, null, null, null);
    }

    /// Pick a locale, falling back to English and then to the key while recording each miss.
    internal static string Resolve(string? language, string? key, bool one,
        string? en, string? es, string? enOne, string? esOne)
    {
        var keyOrEmpty = key ?? "";
        // With no English text of either form the key itself is the answer, even when Spanish text
        // exists.
        if (string.IsNullOrEmpty(en) && string.IsNullOrEmpty(enOne))
        {
            NoteMissing(keyOrEmpty);
            return keyOrEmpty;
        }

        if ((Canonical(language)) is "es")
        {
            // A singular request takes only the singular cell; it does not borrow the plural
            // Spanish text.
            var localized = one ? esOne : es;
            if (!string.IsNullOrEmpty(localized)) { return localized; }
            // A Spanish gap is logged but still falls through to English, so the screen shows
            // English rather than the key.
            NoteMissing(keyOrEmpty);
        }

        // For a definite row enOne is null, so a singular request falls through to the plain
        // English text.
        if (one && !string.IsNullOrEmpty(enOne))
        {
            return enOne;
        }
        if (!string.IsNullOrEmpty(en))
        {
            return en;
        }

        // Reached only when enOne alone is set and the plural form was asked for.
        NoteMissing(keyOrEmpty);
        return keyOrEmpty;
    }

    private static void NoteMissing(string key)
    {
        lock (Gate)
        {
            LastMissing = key;
            // LastMissing is updated before the duplicate check, so it always names the latest
            // miss, even a repeated one.
            if (Missing.Contains(key)) { return; }
            // At the cap, new keys are only counted; keys already listed stay and are not
            // re-added.
            if (Missing.Count >= DiagnosticCap)
            {
                Overflow++;
                return;
            }
            Missing.Add(key);
        }
    }

    //=====================================================================================================
    public static IEnumerable<string> Keys => Rows.Keys;

    /// Missing keys, read consistently under the same lock as overflow and the latest key.
    public static IReadOnlyList<string> MissingKeys { get { lock (Gate) { return Missing.ToArray(); } } }

    public static int MissingOverflow { get { lock (Gate) { return Overflow; } } }

    public static string? LastMissingKey { get { lock (Gate) { return LastMissing; } } }

    public static void ClearDiagnostics()
    {
        lock (Gate)
        {
            Missing.Clear();
            Overflow = 0;
            LastMissing = null;
        }
    }

    /// One row is one statement; adding a language appends a cell, never a second copy.
    private static Dictionary<string, Row> Build()
    {
        // Ordinal comparison, so keys differ by case and by exact punctuation, including leading
        // spaces and dashes.
        var rows = new Dictionary<string, Row>(StringComparer.Ordinal);

        // Add throws on a duplicate key, so a repeated row fails the type's static initialisation
        // instead of silently winning.
        void definite(string key, string en, string es)
            => rows.Add(key, new Row(key, en, es, null, null));

        // The Row constructor takes the plural forms first, so the arguments are reordered here;
        // Plural becomes true because enOne is non-null.
        void counted(string key, string enOne, string enOther, string esOne, string esOther)
            => rows.Add(key, new Row(key, enOther, esOther, enOne, esOne));

        definite("Lessons", "Lessons", "Lecciones");
        definite("Exercises", "Exercises", "Ejercicios");
        definite("Sheet Music", "Sheet Music", "Partituras");
        definite("Tools", "Tools", "Herramientas");
        definite("Install App", "Install App", "Instalar la app");
        definite("About", "About", "Acerca de");
        definite("Help", "Help", "Ayuda");
        definite("Admin", "Admin", "Administración");
        definite("Menu", "Menu", "Menú");
        definite("Account", "Account", "Cuenta");
        definite("Languages", "Languages", "Idiomas");

        definite("Tap the highlighted keys", "Tap the highlighted keys", "Toca las teclas marcadas");
        definite("Play on your MIDI keyboard or tap the keys", "Play on your MIDI keyboard or tap the keys", "Toca en tu teclado MIDI o pulsa las teclas");
        definite(" — in order, low to high.", " — in order, low to high.", " — en orden, de grave a agudo.");
        definite(" — any order.", " — any order.", " — en cualquier orden.");
        definite("Play it again", "Play it again", "Tocar otra vez");
        definite("Practice this in Chordzy", "Practice this in Chordzy", "Practicar en Chordzy");
        definite("An unhandled error has occurred.", "An unhandled error has occurred.", "Ha ocurrido un error no controlado.");
        definite("Reload", "Reload", "Recargar");
        definite("Dismiss", "Dismiss", "Cerrar");

        definite("Play the {0}", "Play the {0}", "Toca: {0}");
        definite("Play the {0} scale", "Play the {0} scale", "Toca la escala de {0}");
        definite("Play the {0} chord", "Play the {0} chord", "Toca el acorde de {0}");
        definite("You played it! ({0}, {1})", "You played it! ({0}, {1})", "¡Lo has tocado! ({0}, {1})");

        counted("notes", "{0} note", "{0} notes", "{0} nota", "{0} notas");
        counted("slips", "{0} slip", "{0} slips", "{0} fallo", "{0} fallos");
        counted("perfect", "Perfect — all {0} note!", "Perfect — all {0} notes!", "¡Perfecto! La {0} nota.", "¡Perfecto! Las {0} notas.");

        return rows;
    }

    private sealed class Row
    {
        public Row(string key, string en, string es, string? enOne, string? esOne)
        {
            Key = key;
            En = en;
            Es = es;
            EnOne = enOne;
            EsOne = esOne;
        }

        public string Key { get; }
        public string En { get; }
        public string Es { get; }
        public string? EnOne { get; }
        public string? EsOne { get; }
        public bool Plural => EnOne is not null;
    }

    /// <summary>
    /// Declared last, yet static field initialisers run in textual order; the earlier fields do not
    /// depend on Rows, so this ordering is harmless.
    /// </summary>
    private static readonly Dictionary<string, Row> Rows = Build();
}
