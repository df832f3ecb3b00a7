/*
 * Turns each key in MusicPageFacts.AllKeys into a generated piano-scale page whose sections are
 * markdown text built from the key's notes, fingerings, signature neighbours, triads and a fixed
 * table of works. Generate calls Build once per key. Build first reads the page's current
 * directory through ExistingPage, so its play and watch slugs, keywords and relationships carry
 * into the new page. It then calls one body method per section in a fixed order. Keyword selection
 * asks the shared context who owns each term and claims one, so the outcome depends on what
 * earlier pages in the same run have claimed. Static helpers turn finger and note lists into
 * prose, and the thumb, black-key, crossing and parallel-key ones are internal so other generators
 * in the assembly can reuse them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.WebPages.Generators;

/// <summary>
/// One page for every key's scale: the notes, the fingering, the key signature,
/// the chords, ear training, a practice order and, where there is any, real music.
/// </summary>
public class ScalePageGenerator : IWebPageGenerator
{
    /// <summary>
    /// Every page id built here sits under this path. ChordsBody also writes the same path out
    /// literally when it checks for a triad page, so the two have to change together.
    /// </summary>
    public const string Parent = "sheet-music/music-theory";

    public string Name => "scale-pages";

    public bool RewritesItsPages => true;

    /// <summary>
    /// The slug of a key's page.
    /// </summary>
    public static string PageId(KeySignature key)
        => Parent + "/" + MusicPageFacts.KeySlug(key) + "-scale/piano";

    public List<GeneratedWebPage> Generate(WebPageGeneratorContext context)
    {
        // Builds one page per key, in the order AllKeys yields them. That order matters because
        // Keywords claims a term in the shared context as each page is built.
        return MusicPageFacts.AllKeys.Select(k => Build(context, k)).ToList();
    }

    private GeneratedWebPage Build(WebPageGeneratorContext context, KeySignature key)
    {
        string name = key.GetName(" ");
        string spoken = MusicPageFacts.Spoken(key);
        string sym = Symbol(key);
        string slug = MusicPageFacts.KeySlug(key);
        // The notes run from the tonic upward. Later code indexes up to position 6 and assumes
        // seven entries, so the list is expected to hold exactly seven notes.
        List<NoteProperName> notes = key.Scale.Notes;
        string noteLine = string.Join(" ", notes.Select(n => n.ToNoteString()));
        // The octave string repeats the tonic at the end: for C D E F G A B it reads "C, D, E, F,
        // G, A, B, C". The noteLine used in the preview is the same notes separated by spaces,
        // without the repeat.
        string octave = string.Join(", ", notes.Select(n => n.ToNoteString()))
                        + ", " + notes[ 0 ].ToNoteString();

        // This is read once and feeds the keywords, the relationships and the play and watch
        // slugs. If the page has no directory yet, both slugs are null and the derived fallbacks
        // below are used.
        ExistingPage existing = new ExistingPage( context, PageId( key ) );

        // The preview is cut to 160 characters by KeyPageGenerator.Truncate. The relationships are
        // taken as read from the existing directory and are not computed here.
        GeneratedWebPage page = new GeneratedWebPage
        {
            Id = PageId( key ),
            Title = name + " Scale (Piano)",
            Preview = KeyPageGenerator.Truncate(
                "The " + spoken + " scale is " + noteLine + " " + notes[ 0 ].ToNoteString() + ", with "
                + MusicPageFacts.AccidentalPhrase( key )
                + ". Notes, piano fingering for both hands, key signature and chords. Play it here.",
                160 ),
            Keywords = Keywords( context, key, existing ),
            Relationships = existing.Relationships
        };

        //  The play and watch slugs carry across from the existing page rather
        //  than being renamed.
        page.Sections.Add( new GeneratedSection
        {
            Slug = existing.PlaySlug ?? "play-piano_" + slug + "-scale",
            Heading = "",
            Body = Intro( key, spoken, sym, octave ),
        } );
        // Sections are added in the order they appear on the page. Only the first and the
        // fingering sections can take their slug from existing files; the others always derive it
        // from the key slug.
        page.Sections.Add( new GeneratedSection
        {
            Slug = slug + "-scale-notes",
            Heading = name + " scale notes",
            Body = NotesBody( key, sym ),
        } );
        // When the directory held a watch- file, that file's slug names this section instead of
        // the derived fingering slug.
        page.Sections.Add( new GeneratedSection
        {
            Slug = existing.WatchSlug ?? slug + "-scale-fingering",
            Heading = name + " scale fingering",
            Body = FingeringBody( key, sym ),
        } );
        page.Sections.Add( new GeneratedSection
        {
            Slug = slug + "-key-signature",
            Heading = name + " key signature",
            Body = SignatureBody( context, key, sym ),
        } );
        // The chords and practice headings are cut to 55 characters by Truncate; the other
        // headings are not cut.
        page.Sections.Add( new GeneratedSection
        {
            Slug = "chords-from-the-" + slug + "-scale",
            Heading = KeyPageGenerator.Truncate( "Chords from the " + spoken + " scale", 55 ),
            Body = ChordsBody( context, key, sym ),
        } );
        page.Sections.Add( new GeneratedSection
        {
            Slug = "hearing-" + slug,
            Heading = "Hearing " + spoken,
            Body = HearingBody( key, sym ),
        } );
        page.Sections.Add( new GeneratedSection
        {
            Slug = "practising-the-" + slug + "-scale",
            Heading = KeyPageGenerator.Truncate( "Practicing the " + spoken + " scale", 55 ),
            Body = PracticeBody( key, sym ),
        } );

        // RealMusicBody returns null when the key is neither redirected to an enharmonic twin nor
        // found in the works table. In that case the page ends with the practice section.
        string real = RealMusicBody( context, key, sym );
        if( real != null )
        {
            page.Sections.Add( new GeneratedSection { Slug = slug + "-in-real-music", Heading = name + " in real music", Body = real } );
        }

        return page;
    }

    /// <summary>
    /// The key as it is written in prose: "C major", "B minor".
    /// </summary>
    public static string Symbol( KeySignature key )
        => key.NoteName.ToNoteString() + " " + key.Mode.ToString().ToLowerInvariant();

    /// <summary>
    /// Search terms for a key's page.
    /// </summary>
    private static List<string> Keywords(
        WebPageGeneratorContext context, KeySignature key, ExistingPage existing )
    {
        //  Every term carries the word "scale".
        string canonical = MusicPageFacts.Query( key );

        // Four candidate terms, all built on MusicPageFacts.Query(key). Only those not owned by
        // another page survive the filter below.
        List<string> keywords = new List<string>
        {
            canonical + " scale",
            canonical + " scale piano",
            canonical + " scale notes",
            canonical + " scale fingering",
        };

        //  A term another page already owns stays with that page.
        string self = PageId( key );
        // A term is kept when no page owns it yet or this page already does. Terms owned by any
        // other page are dropped, and the list keeps the original order.
        List<string> unowned = new List<string>();
        foreach( string term in keywords )
        {
            string owner = context.PrimaryOwner( term );
            if( owner == null || owner == self )
            {
                unowned.Add( term );
            }
        }
        // If all four terms are owned elsewhere, a fallback term is added so there is always one
        // to claim. The fallback is not checked against existing owners.
        if( !unowned.Any() )
        {
            unowned.Add( canonical + " scale on the piano" );
        }
        // The first remaining term is claimed for this page before the existing keywords are
        // merged in. Pages built later in the run will therefore see it as owned.
        context.ClaimPrimary( unowned.First(), self );

        // KeepTheoryKeywords is given the filtered list and the directory's old keywords. Whatever
        // the list holds afterwards is capped at eight terms.
        KeywordAssigner.KeepTheoryKeywords( unowned, existing.Keywords, canonical, true );
        return unowned.Take( 8 ).ToList();
    }

    /// <summary>
    /// Opens with the notes and the shape of the scale on the keyboard, then
    /// says what the rest of the page holds.
    /// </summary>
    private static string Intro(
        KeySignature key, string spoken, string sym, string octave )
    {
        List<NoteProperName> notes = key.Scale.Notes;

        //  How many of the seven notes are black keys.
        int black = notes.Count( MusicPageFacts.IsBlackKey );
        // The wording depends on the black-key count. Zero and one get their own text, and any
        // other count is split into 7 minus black white keys; for example, 2 gives "five white
        // keys and two black ones". In the one-black case, that single black note is named.
        string shape = black switch
        {
            0 => "all seven notes are white keys, which is why it is the first scale most people learn",
            1 => "six white keys and one black one, " +
                 notes.First( MusicPageFacts.IsBlackKey ).ToNoteString(),
            _ => Count( 7 - black ) + " white keys and " + Count( black ) + " black ones",
        };

        // For minor keys, the sentence names the relative major through Symbol, which writes the
        // mode in lower case. A relative whose note prints as C therefore reads "C major".
        string claim = key.Mode == SongKeyMode.Major
            ? "It sounds bright and settled, and it ends where it started"
            : "It is the natural minor scale, the same notes as " +
              Symbol( MusicPageFacts.Relative( key ) ) + " starting from " +
              notes[ 0 ].ToNoteString() + ", and it sounds darker for it";

        return
            "The " + spoken + " scale is " + octave + ": " + MusicPageFacts.AccidentalPhrase( key ) +
            ", " + shape + ". " + claim + "." +
            "\n\nEverything about the " + sym + " scale is on this page. The notes and " +
            "their degree names, the fingering for each hand with the thumb crossings " +
            "marked, the key signature and the keys next to it, the chords the scale " +
            "makes, and a short practice order. Click the sheet music to play it in " +
            "Chordzy and have each note checked as you go.";
    }

    private static string NotesBody( KeySignature key, string sym )
    {
        List<NoteProperName> notes = key.Scale.Notes;

        StringBuilder sb = new StringBuilder();
        sb.Append( "Ascending, the " + sym + " scale is one octave up and back:\n\n" );
        // Join appends the tonic to the ascending line. For the descending line the notes are
        // reversed, and prependRoot puts the last reversed entry (the tonic) in front, so C D E F
        // G A B gives "C, B, A, G, F, E, D, C".
        sb.Append( "> Up: **" + Join( notes, 0 ) + "**\n" );
        sb.Append( "> Down: **" + Join( notes.AsEnumerable().Reverse().ToList(), 0, prependRoot: true ) + "**\n\n" );

        sb.Append( "Each note has a degree number and a name. The names are worth " +
                   "knowing because every teacher and every theory book uses them, and " +
                   "they are the same seven words in every key.\n\n" );

        sb.Append( "| Degree | Note | Name | Key |\n|---|---|---|---|\n" );
        // There are seven degree names per mode, indexed by position in the loop below. The two
        // modes differ only at the seventh: "leading tone" in major and "subtonic" in minor. A
        // scale with more than seven notes would run past the array.
        string[] degrees = key.Mode == SongKeyMode.Major
            ? new[] { "tonic", "supertonic", "mediant", "subdominant", "dominant", "submediant", "leading tone" }
            : new[] { "tonic", "supertonic", "mediant", "subdominant", "dominant", "submediant", "subtonic" };
        for( int i = 0; i < notes.Count; i++ )
        {
            sb.Append( $"| {i + 1} | {notes[ i ].ToNoteString()} | {degrees[ i ]} | " +
                       $"{( MusicPageFacts.IsBlackKey( notes[ i ] ) ? "black" : "white" )} |\n" );
        }

        List<string> steps = MusicPageFacts.Steps( key );
        sb.Append( "\nThe step pattern is " + string.Join( ", ", steps ) + ". " +
                   "That pattern is what makes it " + key.Mode.ToString().ToLowerInvariant() +
                   "; start it on any other note and you get that note's " +
                   key.Mode.ToString().ToLowerInvariant() + " scale." );

        // Only notes for which IsWhiteKeyAccidental holds get an explanatory paragraph. A key with
        // none adds nothing after the step pattern.
        foreach( var accidental in notes
                                   .Where( MusicPageFacts.IsWhiteKeyAccidental )
                                   .ToList() )
        {
            NoteName letter = accidental.ToNoteName();
            // The twelve-entry table is indexed by the integer value of the note's NoteName, so it
            // gives the plain white-key letter only while that cast stays between 0 and 11.
            string plain = new[] { "C", "C", "D", "D", "E", "F", "F", "G", "G", "A", "A", "B" }[ ( int )letter ];
            // The degree is counted from 1 at the tonic. IndexOf returns the first position
            // holding an equal note.
            int degree = notes.IndexOf( accidental ) + 1;
            sb.Append( "\n\n" + accidental.ToNoteString() + " is the white key you know as " + plain +
                       ". It is spelled " +
                       $"{accidental.ToNoteString()} because degree {degree} of a scale starting on " +
                       $"{notes[ 0 ].ToNoteString()} " +
                       $"has to be some kind of {accidental.ToNoteLetter()}: a scale uses each letter " +
                       "once, in order, " +
                       "and the spelling tells you the note's job even when the key under your finger " +
                       "is the same." );
        }

        // Trim removes the surrounding whitespace left by the appended blocks. Every section body
        // builder ends this way, so no body starts or ends with blank lines.
        return sb.ToString().Trim();
    }

    private static string FingeringBody( KeySignature key, string sym )
    {
        List<NoteProperName> notes = key.Scale.Notes;

        // Both lists are one-octave, ascending fingerings. Fingered pairs finger i with note i
        // modulo the scale length, so an eighth finger lands on the tonic again.
        List<int> right = MusicPageFacts.OneOctaveFingers( key, rightHand: true );
        List<int> left = MusicPageFacts.OneOctaveFingers( key, rightHand: false );

        StringBuilder sb = new StringBuilder();
        sb.Append( "Standard fingering for the " + sym + " scale, one octave, ascending. " +
                   "The finger is written before the note (1 is the thumb).\n\n" );
        sb.Append( "> Right hand: **" + Fingered( right, notes ) + "**\n" );
        sb.Append( "> Left hand: **" + Fingered( left, notes ) + "**\n\n" );
        // The two-octave fingerings are printed as bare finger numbers joined by hyphens, with no
        // note names.
        sb.Append( "Descending, each hand uses the same fingers in reverse. Two octaves: right hand " +
                   string.Join( "-", MusicPageFacts.TwoOctaveFingers( key, true ) ) +
                   ", left hand " + string.Join( "-", MusicPageFacts.TwoOctaveFingers( key, false ) ) + ".\n\n" );

        List<NoteProperName> blacks = notes.Where( MusicPageFacts.IsBlackKey ).ToList();
        List<string> rightThumbs = ThumbNotes( right, notes );
        List<string> leftThumbs = ThumbNotes( left, notes );

        // Thumb notes are reported for both hands, but the black-key finger sentence uses only the
        // right-hand fingering.
        if( blacks.Any() )
        {
            // BlackKeyFingers returns each finger once, sorted ascending. Its count decides
            // between "finger" and "fingers".
            List<int> rightBlackFingers = BlackKeyFingers( right, notes );
            sb.Append( $"The thumb stays on white keys: {JoinAnd( rightThumbs )} in the right hand, " +
                       $"{JoinAnd( leftThumbs )} in the left. {( blacks.Count == 1 ? "The black key" : "The black keys" )} " +
                       $"{( blacks.Count == 1 ? "falls" : "fall" )} under " +
                       $"{( rightBlackFingers.Count == 1 ? "finger" : "fingers" )} " +
                       $"{JoinAnd( rightBlackFingers.Select(f => f.ToString()).ToList() )} in the right hand, " +
                       "which is where a long finger wants to be. " );
        }
        else
        {
            sb.Append( "There are no black keys to steer around, so the only thing to get right is the turn. " );
        }

        // Right-hand crossings come back as bare note names, while left-hand ones come back as
        // whole phrases. That is why the two clauses below are worded differently.
        List<string> rightCross = Crossings( right, notes, thumbUnder: true );
        List<string> leftCross = Crossings( left, notes, thumbUnder: false );
        if( rightCross.Any() )
        {
            sb.Append( "In the right hand the thumb goes under after " + JoinAnd( rightCross ) );
        }

        if( leftCross.Any() )
        {
            // The left-hand clause joins the right-hand sentence when there is one; otherwise it
            // opens its own sentence.
            sb.Append( ( rightCross.Any() ? ", and in" : "In" ) + " the left hand " + JoinAnd( leftCross ) );
        }

        // This closing text is appended whichever crossing clauses were written, directly after
        // the last of them.
        sb.Append( ". Slow those moments down until the note after the turn is no louder than " +
                   "the one before it. Everything else in the scale is a hand moving sideways." );

        return sb.ToString().Trim();
    }

    private static string SignatureBody( WebPageGeneratorContext context, KeySignature key, string sym )
    {
        // The key's sharps or flats, in the order GetAccidentals returns them; an empty list means
        // an empty signature.
        List<NoteProperName> accidentals = key.GetAccidentals();

        StringBuilder sb = new StringBuilder();
        if( !accidentals.Any() )
        {
            sb.Append( Cap( sym ) + " has an empty key signature. No sharps, no flats, and any " +
                       "accidental you meet in a " + sym + " piece is a visitor from another key.\n\n" );
        }
        else
        {
            // Sharp or flat is decided from the first accidental's value alone, with a positive
            // value meaning sharp. Every listed letter is then described the same way.
            bool sharp = accidentals.First().ToAccidentalValue() > 0;
            List<string> which = accidentals.Select( a => a.ToNoteLetter().ToString() ).ToList();
            sb.Append( Cap( sym ) + " is written with " + MusicPageFacts.AccidentalPhrase( key ) + ", in that " +
                       "order at the start of every line. From then on every " + JoinAnd( which ) + " " +
                       "on the page is " + ( sharp ? "sharp" : "flat" ) + ", in every octave, until a " +
                       "natural sign says otherwise.\n\n" );
        }

        sb.Append( "The keys nearest to it:\n\n" );
        sb.Append( "| Key | Signature | How it relates |\n|---|---|---|\n" );

        // The relative row is always written. The parallel, circle-neighbour and enharmonic rows
        // appear only when their helpers return something.
        KeySignature relative = MusicPageFacts.Relative( key );
        string relation = key.Mode == SongKeyMode.Major ? "relative minor" : "relative major";
        sb.Append( "| " + relative.GetName( " " ) + " | " + MusicPageFacts.AccidentalPhrase( relative ) + " | " +
                   relation + ": the same notes, a different home |\n" );

        // This calls the local Parallel wrapper, which yields null both when the parallel key has
        // no page and when the lookup throws.
        KeySignature parallel = Parallel( context, key );
        if( parallel != null )
        {
            sb.Append( "| " + parallel.GetName( " " ) + " | " + MusicPageFacts.AccidentalPhrase( parallel ) + " | " +
                       "parallel " + parallel.Mode.ToString().ToLowerInvariant() +
                       ": the same home, different notes |\n" );
        }

        foreach( KeySignature n in MusicPageFacts.CircleNeighbors( key ) )
        {
            sb.Append( "| " + n.GetName( " " ) + " | " + MusicPageFacts.AccidentalPhrase( n ) + " | " +
                       "next door on the circle of fifths |\n" );
        }

        KeySignature enharmonic = MusicPageFacts.EnharmonicTwin( key );
        if( enharmonic != null )
        {
            sb.Append( "| " + enharmonic.GetName( " " ) + " | " + MusicPageFacts.AccidentalPhrase( enharmonic ) + " | " +
                       "the same keys, spelled the other way |\n" );
        }

        // The closing paragraph names the relative key first, then possibly adds one sentence
        // about the enharmonic twin.
        sb.Append( "\n" + Cap( Symbol( relative ) ) + " is the one to watch. It has the same " +
                   "signature as " + sym + ", so the signature cannot tell you which of the two you " +
                   "are in; the first bass note and the last chord usually can." );

        if( enharmonic != null )
        {
            // A canonical key calls its twin a mere respelling. A non-canonical key sends the
            // reader to the twin's name instead.
            sb.Append(
                MusicPageFacts.IsCanonical( key )
                    ? " " + Cap( Symbol( enharmonic ) ) + " is not a different scale, only a different spelling " +
                      "of this one, and this spelling is the one you will see in print."
                    : " Almost everything in print is spelled as " + Symbol( enharmonic ) + " rather than " +
                      sym + ", so expect to read that name and play these keys." );
        }

        return sb.ToString().Trim();
    }
    private static string ChordsBody( WebPageGeneratorContext context, KeySignature key, string sym )
    {
        // Triads and numerals are both indexed by scale degree from 0. The rows below read indices
        // 0, 3, 4 and 5, so each list needs at least six entries.
        List<ChordSpelling> chords = MusicPageFacts.DiatonicTriads( key );
        List<string> roman = key.Scale.ChordFormula;

        // The same four degrees are used for both modes.
        int[] progression = key.Mode == SongKeyMode.Major
            ? new[] { 0, 3, 4, 5 }
            : new[] { 0, 3, 4, 5 };

        StringBuilder sb = new StringBuilder();
        sb.Append( "Take every other note of the " + sym + " scale and you get its chords. " +
                   "The four below carry most of the songs written in the key.\n\n" );
        sb.Append( "| Numeral | Chord | Notes |\n|---|---|---|\n" );
        foreach( int i in progression )
        {
            sb.Append( "| " + roman[ i ] + " | " + chords[ i ].Name + " | " + chords[ i ].NoteListCommas + " |\n" );
        }

        string tonic = chords[ 0 ].Symbol;
        // The suggested progression plays the chords at indices 0, 3 and 4 and returns to 0, one
        // per bar.
        sb.Append( "\nPlay " + tonic + ", then " + chords[ 3 ].Symbol + ", then " + chords[ 4 ].Symbol +
                   ", then " + tonic + " again, one chord per bar with the left hand on the root. " +
                   "That is the scale turned into music, and it is the first thing to do once the notes are secure." );

        //  Links to the triad page and the key page, where they are published.
        string keySlug = MusicPageFacts.KeySlug( key );
        List<string> links = new List<string>();

        // Each link is added only when its target page is published, and the "There is more"
        // sentence is left out entirely when neither is.
        if( context.IsPublished( "sheet-music/music-theory/" + keySlug + "-triad-chords/piano" ) )
        {
            links.Add( "all seven triads in [" + sym + " triad chords](/sheet-music/music-theory/" +
                       keySlug + "-triad-chords/piano)" );
        }

        if( context.IsPublished( KeyPageGenerator.PageId( key ) ) )
        {
            links.Add( "the sevenths and progressions in [the key of " + sym + "](/" +
                       KeyPageGenerator.PageId( key ) + ")" );
        }

        if( links.Any() )
        {
            // Two links are joined as "A, and B"; a single link stands alone.
            sb.Append( " There is more: " + string.Join( ", and ", links ) + "." );
        }

        return sb.ToString().Trim();
    }

    /// <summary>
    /// Ear training: the tonic arpeggio, the pull of the seventh degree on the
    /// tonic, and singing short phrases back.
    /// </summary>
    private static string HearingBody( KeySignature key, string sym )
    {
        List<NoteProperName> notes = key.Scale.Notes;
        string tonic = notes[ 0 ].ToNoteString();

        // Degrees 1, 3, 5 and 8 are indices 0, 2 and 4 followed by the tonic again.
        string arpeggio = tonic + ", " + notes[ 2 ].ToNoteString() + ", " + notes[ 4 ].ToNoteString() + ", " + tonic;

        string pull;
        // Index 6 is the seventh degree for both modes. The text below calls it a half step under
        // the tonic in major and a whole step in minor by mode alone, without measuring the
        // interval.
        NoteProperName leading = notes[ 6 ];
        string leadingName = leading.ToNoteString();
        // The minor text also names the raised seventh through Raise; a seventh spelled G, for
        // example, becomes G♯.
        pull = key.Mode == SongKeyMode.Major
            ? leadingName + " sits a half step below " + tonic + " and leans on it. Play " + leadingName +
              " and hold it; your ear will finish the phrase before your hand does. That lean is what a major key feels like."
            : leadingName + " sits a whole step below " + tonic + ", not a half step, so it leans on " + tonic +
              " more gently than a major key's seventh would. That softer pull is most of what makes natural minor " +
              "sound the way it does. Raise it to " + Raise( leading ) + " and you have the harmonic minor, " +
              "which is how composers get the pull back.";

        return
            "A scale you can hear is worth more than one you can only play. Three drills, at the piano, two minutes each.\n\n" +
            "Sing degrees 1, 3, 5 and 8 in " + sym + ": " + arpeggio + ". Then play them and see how close you were. " +
            "Most people are flat on the third the first week.\n\n" +
            "Play 7 then 1, slowly. " + pull + "\n\n" +
            "Play four or five notes from the scale, sing them back, then play them again. When you can do that with " +
            "your eyes shut, the key of " + sym + " is in your head and not only in your hands.";
    }

    private static string PracticeBody( KeySignature key, string sym )
    {
        List<NoteProperName> notes = key.Scale.Notes;
        List<int> right = MusicPageFacts.OneOctaveFingers( key, rightHand: true );
        List<int> left = MusicPageFacts.OneOctaveFingers( key, rightHand: false );

        // Step 1 names only the right hand's first thumb-under point. With no crossings, it simply
        // says "the turn".
        List<string> crossings = Crossings( right, notes, thumbUnder: true );
        string first = notes[ 0 ].ToNoteString();
        string turn = crossings.Any() ? "the thumb turn after " + crossings[ 0 ] : "the turn";

        //  Where both hands' thumbs land on the same note at the same time.
        List<string> thumbs = new List<string>();
        // This walks the right-hand list and reads the left-hand list at the same index, stopping
        // one short so the octave's closing note is not counted. The left list must be at least
        // that long. Matches are named with modulo wrapping and are not de-duplicated.
        for( int i = 0; i < right.Count - 1; i++ )
        {
            if( right[ i ] == 1 && left[ i ] == 1 )
            {
                thumbs.Add( notes[ i % notes.Count ].ToNoteString() );
            }
        }

        // The pronouns follow the number of matching notes. With no match, step 3 tells the reader
        // to count aloud instead.
        string thumbLine = thumbs.Any()
            ? "Both thumbs land on " + JoinAnd( thumbs ) + " at the same moment, and nowhere else. " +
              "Feel for " + ( thumbs.Count == 1 ? "that note" : "those notes" ) +
              " and the rest of the octave falls into place around " + ( thumbs.Count == 1 ? "it" : "them" ) + "."
            : "The thumbs never land on the same note at the same time in " + sym + ", so count out loud, " +
              "one to eight, until the hands agree on where they are.";

        // Step 2 reads the first and last left-hand fingers straight from the list; a list running
        // 5 … 1, for example, prints "Finger 5 starts it and finger 1 ends it".
        return
            "Ten minutes a day for a week, in this order.\n\n" +
            "1. Right hand, " + first + " to " + first + ", one octave. Stop on " + turn + " and play it again " +
            "until the note after it is no louder than the one before.\n" +
            $"2. Left hand, the same octave. Finger {left[ 0 ]} starts it and finger {left.Last()} ends it.\n" +
            "3. Hands together. " + thumbLine + "\n" +
            "4. The same octave in long-short rhythm, then short-long. Uneven fingers show up in the second one and fix themselves in the first.\n" +
            "5. Two octaves, once the single octave stays even. Louder going up, softer coming down.\n\n" +
            "Then click the sheet music above to play the " + sym + " scale in Chordzy, in the browser or in the " +
            "app, and see each wrong finger as it happens rather than a week later.";
    }

    /// <summary>
    /// Works are listed per key and looked up by the exact text key.GetName(" ") returns. A key
    /// whose name is spelled differently from these entries finds nothing and gets no section.
    /// Lists hold one to three works.
    /// </summary>
    private static readonly Dictionary<string, string[]> RealMusic = new Dictionary<string, string[]>
    {
        ["C Major"]      = new[] { "Mozart, Piano Sonata No. 16 in C, K. 545, the one every student meets", "Beethoven, Piano Sonata No. 21 \"Waldstein\"", "Terry Riley, In C" },
        ["G Major"]      = new[] { "Bach, Cello Suite No. 1, the Prelude", "Ravel, Piano Concerto in G", "Mozart, Eine kleine Nachtmusik" },
        ["D Major"]      = new[] { "Pachelbel, Canon in D", "Handel, the Hallelujah chorus from Messiah", "Beethoven, Violin Concerto" },
        ["A Major"]      = new[] { "Mozart, Piano Sonata No. 11, K. 331, the one that ends with the Rondo alla Turca", "Beethoven, Symphony No. 7", "Mozart, Clarinet Concerto" },
        ["E Major"]      = new[] { "Chopin, Étude Op. 10 No. 3", "Bach, Violin Concerto in E", "Bruckner, Symphony No. 7" },
        ["B Major"]      = new[] { "Chopin, Nocturne Op. 9 No. 3", "Brahms, Piano Trio No. 1", "Bach, the Prelude and Fugue in B from Book 1 of the Well-Tempered Clavier" },
        ["F Sharp Major"]= new[] { "Chopin, Barcarolle Op. 60", "Chopin, Impromptu No. 2, Op. 36", "Scriabin, Piano Sonata No. 4" },
        ["C Sharp Major"]= new[] { "Bach, the Prelude and Fugue in C♯ from Book 1 of the Well-Tempered Clavier", "Bach, the same pair in Book 2" },
        ["F Major"]      = new[] { "Beethoven, Symphony No. 6 \"Pastoral\"", "Beethoven, Violin Sonata No. 5 \"Spring\"", "Bach, Italian Concerto" },
        ["B Flat Major"] = new[] { "Schubert, Piano Sonata in B♭, D. 960", "Mozart, Piano Concerto No. 27", "Beethoven, Piano Sonata No. 29 \"Hammerklavier\"" },
        ["E Flat Major"] = new[] { "Beethoven, Symphony No. 3 \"Eroica\"", "Beethoven, Piano Concerto No. 5 \"Emperor\"", "Chopin, Nocturne Op. 9 No. 2" },
        ["A Flat Major"] = new[] { "Chopin, Polonaise Op. 53 \"Heroic\"", "Chopin, Waltz Op. 69 No. 1", "Beethoven, Piano Sonata No. 12, Op. 26" },
        ["D Flat Major"] = new[] { "Debussy, Clair de lune", "Chopin, Prelude Op. 28 No. 15 \"Raindrop\"", "Chopin, Berceuse Op. 57" },
        ["G Flat Major"] = new[] { "Chopin, Étude Op. 10 No. 5 \"Black Key\"", "Schubert, Impromptu Op. 90 No. 3", "Chopin, Impromptu No. 3, Op. 51" },
        ["A Minor"]      = new[] { "Beethoven, Für Elise", "Grieg, Piano Concerto", "Mozart, Rondo alla Turca" },
        ["E Minor"]      = new[] { "Chopin, Piano Concerto No. 1", "Dvořák, Symphony No. 9 \"From the New World\"", "Mendelssohn, Violin Concerto" },
        ["B Minor"]      = new[] { "Schubert, Symphony No. 8 \"Unfinished\"", "Bach, Mass in B minor", "Tchaikovsky, Symphony No. 6 \"Pathétique\"" },
        ["F Sharp Minor"]= new[] { "Rachmaninoff, Piano Concerto No. 1", "Chopin, Polonaise Op. 44", "Schumann, Piano Sonata No. 1" },
        ["C Sharp Minor"]= new[] { "Beethoven, Piano Sonata No. 14 \"Moonlight\"", "Rachmaninoff, Prelude Op. 3 No. 2", "Chopin, Fantaisie-Impromptu" },
        ["G Sharp Minor"]= new[] { "Chopin, Étude Op. 25 No. 6", "Scriabin, Piano Sonata No. 2", "Bach, the Prelude and Fugue in G♯ minor from Book 1 of the Well-Tempered Clavier" },
        ["D Minor"]      = new[] { "Bach, Toccata and Fugue in D minor", "Mozart, Requiem", "Beethoven, Symphony No. 9" },
        ["G Minor"]      = new[] { "Mozart, Symphony No. 40", "Bach, the \"Little\" Fugue in G minor", "Chopin, Ballade No. 1" },
        ["C Minor"]      = new[] { "Beethoven, Symphony No. 5", "Beethoven, Piano Sonata No. 8 \"Pathétique\"", "Rachmaninoff, Piano Concerto No. 2" },
        ["F Minor"]      = new[] { "Beethoven, Piano Sonata No. 23 \"Appassionata\"", "Chopin, Piano Concerto No. 2", "Chopin, Ballade No. 4" },
        ["B Flat Minor"] = new[] { "Chopin, Piano Sonata No. 2, the one with the Funeral March", "Tchaikovsky, Piano Concerto No. 1", "Rachmaninoff, Piano Sonata No. 2" },
        ["E Flat Minor"] = new[] { "Bach, the Prelude in E♭ minor from Book 1 of the Well-Tempered Clavier", "Rachmaninoff, Étude-Tableau Op. 39 No. 5", "Chopin, Polonaise Op. 26 No. 2" },
        ["A Flat Minor"] = new[] { "Beethoven, the funeral march from Piano Sonata No. 12, Op. 26" },
        ["D Sharp Minor"]= new[] { "Bach, the Fugue in D♯ minor from Book 1 of the Well-Tempered Clavier", "Scriabin, Étude Op. 8 No. 12" },
    };

    /// <summary>
    /// What this page says about a key's real repertoire. A key that is not the
    /// canonical spelling points at its enharmonic twin instead; a key with no
    /// listed works gets no section.
    /// </summary>
    private static string RealMusicBody( WebPageGeneratorContext context, KeySignature key, string sym )
    {
        // The twin check comes first: a non-canonical key with a twin gets the redirect text and
        // never reaches the works table.
        KeySignature twin = MusicPageFacts.EnharmonicTwin( key );

        if( !MusicPageFacts.IsCanonical( key ) && twin != null )
        {
            // The twin is linked only when its page is published; otherwise its name appears as
            // plain text.
            string link = context.IsPublished( PageId( twin ) )
                ? "[" + Symbol( twin ) + "](/" + PageId( twin ) + ")"
                : Symbol( twin );

            return
                "Almost nothing is published in " + sym + ". It exists on paper, and a composer who wants these keys writes " +
                link + " instead, which is the same scale with fewer accidentals to read. You will meet " + sym +
                " inside pieces in other keys, for a page or two, when the harmony has moved somewhere that is easier to spell this way than the other.\n\n" +
                "So learn it as " + Symbol( twin ) + " under the fingers and " + sym + " on the page. The fingering above is the same for both.";
        }

        // A miss returns null, which tells Build to leave the real-music section out.
        if( !RealMusic.TryGetValue( key.GetName( " " ), out string[] works ) )
        {
            return null;
        }

        StringBuilder sb = new StringBuilder();
        sb.Append( "Some of what has been written in " + sym + ":\n\n" );
        foreach( string work in works )
        {
            sb.Append( "- " + work + "\n" );
        }

        sb.Append( "\nListen to one of them with the scale in your ear and you will hear " +
                   key.Scale.Notes[ 0 ].ToNoteString() +
                   " as home from the first bar. That is the point of scale practice, and the rest is fingers." );

        return sb.ToString().Trim();
    }

    //--------------------------------------------------------------------
    //  helpers
    //--------------------------------------------------------------------

    private static string Join( List<NoteProperName> notes, int start, bool prependRoot = false )
    {
        // The names are copied into a new list before the extra note is added, so the caller's
        // list is not changed.
        List<string> names = notes.Select( n => n.ToNoteString() ).ToList();
        if( prependRoot )
        {
            // The last entry of whatever list is passed goes in front. For the reversed list from
            // NotesBody, that entry is the tonic.
            names.Insert( 0, notes[ notes.Count - 1 ].ToNoteString() );
        }
        else
        {
            names.Add( notes[ 0 ].ToNoteString() );
        }
        return string.Join( ", ", names );
    }

    private static string Fingered( List<int> fingers, List<NoteProperName> notes )
    {
        List<string> parts = new List<string>();
        for( int i = 0; i < fingers.Count; i++ )
        {
            // Each part reads "finger (note)", for example "3 (E)". The modulo lets a finger list
            // run longer than the note list, wrapping back to the tonic.
            parts.Add( $"{fingers[ i ]} ({notes[ i % notes.Count ].ToNoteString()})" );
        }
        return string.Join( ", ", parts );
    }

    /// <summary>
    /// The notes a hand's thumb plays, each named once. A caller may pass its
    /// own way of naming a note.
    /// </summary>
    internal static List<string> ThumbNotes( List<int> fingers, List<NoteProperName> notes,
                                             Func<NoteProperName, string> name = null )
    {
        // Without a naming function, notes are named with ToNoteString.
        name = name ?? new Func<NoteProperName, string>( x => x.ToNoteString() );
        List<string> thumbs = new List<string>();
        // The last finger is skipped, since in a one-octave list it plays the repeated tonic.
        // Duplicates are detected by the produced name, so a custom naming function changes what
        // counts as the same note.
        for( int i = 0; i < fingers.Count - 1; i++ )
        {
            string n = name( notes[ i % notes.Count ] );
            if( fingers[ i ] == 1 && !thumbs.Contains( n ) )
            {
                thumbs.Add( n );
            }
        }
        return thumbs;
    }

    /// <summary>
    /// The fingers a hand plays the black keys of a scale with, each once, sorted.
    /// </summary>
    internal static List<int> BlackKeyFingers( List<int> fingers, List<NoteProperName> notes )
    {
        List<int> on = new List<int>();
        // As in ThumbNotes, the last finger is left out. If black keys fall under fingers 4, 3 and
        // 3 again, the result is [3, 4].
        for( int i = 0; i < fingers.Count - 1; i++ )
        {
            if( MusicPageFacts.IsBlackKey( notes[ i % notes.Count ] ) && !on.Contains( fingers[ i ] ) )
            {
                on.Add( fingers[ i ] );
            }
        }
        on.Sort();
        return on;
    }

    private static List<string> Crossings( List<int> fingers, List<NoteProperName> notes, bool thumbUnder )
    {
        // With thumbUnder, only the note name is kept. Otherwise each point becomes a phrase such
        // as "finger 3 crosses over after G".
        return CrossingPoints( fingers, notes, thumbUnder )
               .Select( c => thumbUnder
                   ? c.note.ToNoteString()
                   : $"finger {c.finger} crosses over after {c.note.ToNoteString()}" )
               .ToList();
    }

    /// <summary>
    /// Every place a hand's fingers cross: the note before the crossing and the
    /// finger that plays next. With <paramref name="thumbUnder"/> the thumb passes
    /// under; otherwise a finger crosses over the thumb.
    /// </summary>
    internal static List<(NoteProperName note, int finger)> CrossingPoints(
        List<int> fingers, List<NoteProperName> notes, bool thumbUnder )
    {
        List<(NoteProperName, int)> points = new List<(NoteProperName, int)>();
        // The loop runs from 1 to Count minus 2, so neither the first nor the last finger can
        // start a crossing. With right-hand fingers 1,2,3,1,2,3,4,5 over C D E F G A B, index 3 is
        // a thumb after a 3 and yields (E, 1). With left-hand fingers 5,4,3,2,1,3,2,1, index 5
        // follows a thumb and yields (G, 3).
        for( int i = 1; i < fingers.Count - 1; i++ )
        {
            // The reported note is the one played just before position i, which is the note after
            // which the crossing happens.
            NoteProperName note = notes[ ( i - 1 ) % notes.Count ];
            if( thumbUnder && fingers[ i ] == 1 && fingers[ i - 1 ] != 1 )
            {
                points.Add( (note, fingers[ i ]) );
            }
            if( !thumbUnder && fingers[ i - 1 ] == 1 && fingers[ i ] > 1 )
            {
                points.Add( (note, fingers[ i ]) );
            }
        }
        return points;
    }

    /// <summary>The note a half step up, spelled on the same letter.</summary>
    private static string Raise( NoteProperName note )
    {
        // The test reads the enum member's name, so it relies on names ending in "Flat" or
        // "Sharp". A flat is raised to the bare letter, a sharp to a double sharp, and anything
        // else gets a sharp.
        string n = note.ToString();
        if( n.EndsWith( "Flat" ) )
        {
            return note.ToNoteLetter().ToString();
        }
        if( n.EndsWith( "Sharp" ) )
        {
            return note.ToNoteLetter().ToString() + "𝄪";
        }
        return note.ToNoteLetter().ToString() + "♯";
    }

    /// <summary>
    /// The parallel major or minor key, if it has its own page.
    /// </summary>
    internal static KeySignature Parallel( WebPageGeneratorContext context, KeySignature key )
    {
        // Any exception from MusicPageFacts.Parallel becomes null, the same result as a parallel
        // key without a page. The test here is PageExists, not the IsPublished used for links
        // elsewhere.
        try
        {
            KeySignature candidate = MusicPageFacts.Parallel( key );
            return context.PageExists( PageId( candidate ) ) ? candidate : null;
        }
        catch( Exception )
        {
            return null;
        }
    }

    private static string JoinAnd( List<string> items )
    {
        // For ["a", "b", "c"] this gives "a, b and c". One item is returned as is, and an empty
        // list gives an empty string.
        return items.Count > 1
            ? string.Join( ", ", items.Take( items.Count - 1 ) ) + " and " + items[ items.Count - 1 ]
            : string.Join( "", items );
    }

    /// <summary>
    /// Numbers one to seven become words, which covers the white- and black-key counts of a
    /// seven-note scale. Anything else falls back to digits.
    /// </summary>
    private static string Count( int n ) => n switch {
        1 => "one", 2 => "two", 3 => "three", 4 => "four", 5 => "five", 6 => "six", 7 => "seven", _ => n.ToString() };

    /// <summary>
    /// Only the first character is upper-cased. An empty string is returned unchanged, and a null
    /// string would throw on Length.
    /// </summary>
    private static string Cap( string s )
        => s.Length == 0 ? s : char.ToUpperInvariant( s[ 0 ] ) + s.Substring( 1 );

    /// <summary>
    /// What a page's directory already holds: its play and watch slugs, its
    /// keywords and its relationships.
    /// </summary>
    public class ExistingPage
    {
        /// <summary>
        /// Stays null when no numbered file with a play- prefix is found. WatchSlug does the same
        /// for watch-.
        /// </summary>
        public string PlaySlug { get; }
        public string WatchSlug { get; }
        public List<string> Keywords { get; }
        public Dictionary<string, List<string>> Relationships { get; }

        public ExistingPage( WebPageGeneratorContext context, string pageId )
        {
            // Both collections are created before the directory check, so a page with no directory
            // still yields empty, non-null ones.
            Keywords = new List<string>();
            Relationships = new Dictionary<string, List<string>>();

            // The page id's slashes become platform directory separators under WebPagesDir, so an
            // id a/b/c maps to WebPagesDir, then a, b and c.
            string dir = Path.Combine( context.WebPagesDir,
                pageId.Replace( '/', Path.DirectorySeparatorChar ) );
            if( !Directory.Exists( dir ) )
            {
                return;
            }

            // The ordinal sort decides which file wins when several share a prefix, because the
            // first one kept is never replaced. Ordinal order compares character by character, so
            // "10-…" sorts before "2-…".
            foreach( string file in Directory.GetFiles( dir, "*.md" )
                                        .OrderBy( f => f, StringComparer.Ordinal ) )
            {
                string stem = Path.GetFileNameWithoutExtension( file );
                int dash = stem.IndexOf( '-' );
                // Only stems shaped as digits, dash, slug count; "03-play-piano_x" gives slug
                // "play-piano_x". A stem with no dash, nothing before the dash, or a non-digit
                // prefix is skipped.
                if( dash < 1 || !stem.Substring( 0, dash ).All( char.IsDigit ) )
                {
                    continue;
                }

                string slug = stem.Substring( dash + 1 );
                if( slug.StartsWith( "play-", StringComparison.Ordinal ) )
                {
                    PlaySlug = PlaySlug ?? slug;
                }
                if( slug.StartsWith( "watch-", StringComparison.Ordinal ) )
                {
                    WatchSlug = WatchSlug ?? slug;
                }
            }

            string keywordsFile = Path.Combine( dir, "_keywords.txt" );
            if( File.Exists( keywordsFile ) )
            {
                // Lines are trimmed and blank ones dropped. Order and duplicates stay as they are
                // in the file.
                Keywords.AddRange( File.ReadAllLines( keywordsFile )
                    .Select( l => l.Trim() )
                    .Where( l => l.Length > 0 ) );
            }

            string relationshipsFile = Path.Combine( dir, "_relationships.json" );
            if( File.Exists( relationshipsFile ) )
            {
                try
                {
                    // The parsed entries are copied by key into the dictionary created above, so a
                    // later duplicate key replaces an earlier one.
                    var parsed = IZ.Core.Json.ZJson.DeserializeObject<Dictionary<string, List<string>>>(
                        context.Context, File.ReadAllText( relationshipsFile ) );
                    if( parsed != null )
                    {
                        foreach( var entry in parsed )
                        {
                            Relationships[ entry.Key ] = entry.Value;
                        }
                    }
                }
                catch( Exception e )
                {
                    // An unreadable relationships file is logged as a warning and not rethrown, so
                    // the page is still built with whatever relationships were copied before the
                    // failure.
                    IZ.Core.Contexts.ZContexts.Warning( context.Context.Log, e,
                        "[PAGES] {id}: unreadable {file}", pageId, "_relationships.json" );
                }
            }
        }
    }
}
