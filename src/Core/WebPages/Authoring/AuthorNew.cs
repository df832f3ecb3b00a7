using System;
using System.Collections.Generic;
using System.IO;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Songs.Diagrams.Seeds;
using Veldetro.Core.WebPages.Generators;
using Veldetro.Core.WebPages.Seed;
using Veldetro.Core.WebPages.Videos;

namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>
    /// <c>author --new</c>'s helpers: refusing a page that must not be submitted as a new one,
    /// naming the operation, telling an export path from a page id, and building the document a
    /// brand-new page starts from.
    /// </summary>
    public static class AuthorNew
    {
        /// <summary>
        /// Prefix of the operation id a new page is submitted under.
        /// </summary>
        public const string OperationPrefix = "author-new:";

        /// <summary>
        /// Normalized, so "a/b/" and "/a/b" submit under the same operation id.
        /// </summary>
        public static string OperationId(string pageId) => OperationPrefix + Normalize(pageId);

        /// <summary>
        /// The id as the tool's registry names a page. Leading/trailing separators are parsing
        /// noise — there is exactly one page <c>.author/</c> or <c>.author</c> names.
        /// </summary>
        public static string Normalize(string pageId) => (pageId ?? string.Empty).Trim().Trim('/');

        /// <returns>Why <paramref name="pageId"/> must not be submitted as a new page, or null.</returns>
        public static string LegalRefusal(string pageId)
        {
            var id = Normalize(pageId);
            // Any ".." is refused, even inside a name, so the id cannot climb out of the page
            // tree.
            if (string.IsNullOrEmpty(id) || id.IndexOf("..", StringComparison.Ordinal) >= 0)
                return "that page id is not a relative path";
            if (PageAudit.IsLegal(id))
                return id + " is a legal document (PageAudit.LegalPages): not audited, not reviewed, not rewritten.";
            return null;
        }

        /// <returns>Why <paramref name="pageId"/> names a page a generated family writes
        /// (<see cref="WebPageGenerators.OwnedFamily"/>), or null.</returns>
        public static string GeneratorRefusal(string pageId)
        {
            var id = Normalize(pageId);
            var family = WebPageGenerators.OwnedFamily(id);
            return family == null
                ? null
                : id + " is written by " + family + "; change the template instead of author --new.";
        }

        /// <returns>The refusal when the page already exists.</returns>
        public static string ExistingPageMessage(string pageId)
        {
            var id = Normalize(pageId);
            return "'" + id + "' already exists as a page; author --new is for a page that does "
                + "not exist yet.";
        }

        /// <summary>
        /// The directory a page id names under an export root:
        /// <c>&lt;root&gt;/Assets/web_pages/&lt;page-id&gt;</c>.
        /// </summary>
        public static string ExportPageDir(string exportRoot, string pageId)
            => Path.Combine(Path.GetFullPath(exportRoot), "Assets", "web_pages",
                Normalize(pageId).Replace('/', Path.DirectorySeparatorChar));

        /// <summary>
        /// Whether the input is an export path rather than a bare page id: anything rooted,
        /// starting with <c>~</c>, explicitly relative, or holding an <c>Assets/web_pages/</c>
        /// segment.
        /// </summary>
        public static bool IsExportPathInput(string pageOrPath)
        {
            string text = (pageOrPath ?? string.Empty).Trim();
            if (text.Length == 0) return false;
            // A rooted path is checked first; on Windows "C:\..." is caught here before the
            // backslashes are unified.
            if (Path.IsPathRooted(text)) return true;
            if (text[0] == '~') return true;
            string unified = text.Replace('\\', '/');
            // Only backslashes are unified, so "./x" and ".\x" both count as relative paths.
            if (unified == "." || unified == ".." ||
                unified.StartsWith("./", StringComparison.Ordinal) ||
                unified.StartsWith("../", StringComparison.Ordinal))
                return true;
            const string segment = "Assets/web_pages/";
            // The segment must open the text or follow a "/", so a folder merely ending in
            // "Assets" does not match.
            return unified.StartsWith(segment, StringComparison.OrdinalIgnoreCase)
                || unified.IndexOf("/" + segment, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The relative page id an export path names:
        /// <c>&lt;root&gt;/Assets/web_pages/&lt;page-id&gt;</c> -> <c>&lt;page-id&gt;</c>.
        /// </summary>
        public static string PageIdFromExportPath(string path)
        {
            // Resolved against the current directory first, so relative export paths also give a
            // marker position.
            string full = Path.GetFullPath(path);
            string marker = Path.DirectorySeparatorChar + "Assets" + Path.DirectorySeparatorChar
                + "web_pages" + Path.DirectorySeparatorChar;
            // Matched without regard to case; IndexOf finds the first occurrence, so any deeper
            // "Assets/web_pages" stays part of the id.
            int at = IndexOf(full, marker);
            if (at < 0)
                throw new InvalidOperationException("author --new submits an export folder shaped "
                    + "<root>/Assets/web_pages/<page-id>, not " + full);
            string id = full.Substring(at + marker.Length)
                .Replace(Path.DirectorySeparatorChar, '/').Trim('/');
            // Refuses both the bare content root and an id containing "..".
            if (string.IsNullOrEmpty(id) || id.IndexOf("..", StringComparison.Ordinal) >= 0)
                throw new InvalidOperationException("the export page id is not a relative path");
            return id;
        }

        /// <summary>
        /// Builds the <see cref="WebPageDocument"/> a page directory holds: its article, each
        /// section's diagram, video and action files, and its lesson with the steps' challenges
        /// and quizzes.
        /// </summary>
        /// <param name="pageDir">An existing page directory.</param>
        /// <param name="pageId">The page's ID — what every member's ids run off.</param>
        public static WebPageDocument DocumentFromDirectory(string pageDir, string pageId)
        {
            string id = Normalize(pageId);
            if (!Directory.Exists(pageDir))
                throw new DirectoryNotFoundException("no such export page directory: " + pageDir);
            // The loaded page is also used as a PageArticle.
            var loaded = PageAudit.Load(pageDir, id);
            PageArticle article = loaded;
            var document = new WebPageDocument
            {
                SchemaVersion = 1,
                PageId = id,
                Title = article.Title,
                Preview = article.Preview
            };
            foreach (WebPageKeyword keyword in loaded.Keywords) document.Keywords.Add(keyword.Text);
            foreach (PageSectionText text in article.Sections)
            {
                var section = new WebPageDocumentSection
                {
                    SectionId = id + "#" + text.Slug,
                    Slug = text.Slug,
                    Order = text.Order,
                    Heading = string.IsNullOrEmpty(text.Heading) ? null : text.Heading,
                    Body = text.Body
                };
                // Section files are keyed by a two-digit order and the slug, e.g. order 3 and slug
                // "bridge" give "03-bridge_diagram.json".
                string prefix = string.Format("{0:00}-{1}", text.Order, text.Slug);
                string diagramPath = Path.Combine(pageDir, prefix + "_diagram.json");
                if (File.Exists(diagramPath))
                {
                    // A file that deserializes to null is skipped, so the section keeps no diagram
                    // instead of failing.
                    DiagramMeta meta = ZJson.DeserializeObject<DiagramMeta>((IZContext)null, File.ReadAllText(diagramPath));
                    if (meta != null) section.Diagram = WebPageDocumentDiagram.FromMeta(meta);
                }
                string videoPath = Path.Combine(pageDir, prefix + "_video.json");
                if (File.Exists(videoPath))
                {
                    WebPageVideoMeta meta = ZJson.DeserializeObject<WebPageVideoMeta>((IZContext)null, File.ReadAllText(videoPath));
                    if (meta != null) section.Video = WebPageDocumentVideo.FromMeta(meta, section.SectionId);
                }
                string actionsPath = Path.Combine(pageDir, prefix + "_actions.json");
                if (File.Exists(actionsPath))
                {
                    List<WebPageActionStub> stubs = ZJson.DeserializeObject<List<WebPageActionStub>>((IZContext)null, File.ReadAllText(actionsPath));
                    if (stubs != null)
                    {
                        int fallbackOrder = 0;
                        foreach (WebPageActionStub stub in stubs)
                        {
                            // A stub with no id is named by its section and lower-cased title.
                            section.Actions.Add(new WebPageDocumentAction
                            {
                                ActionId = string.IsNullOrEmpty(stub.Id)
                                    ? section.SectionId + "|" + (stub.Title ?? "").ToLowerInvariant()
                                    : stub.Id,
                                // A stub without an order keeps its position in the file.
                                Order = stub.Order != 0 ? stub.Order : fallbackOrder,
                                Title = stub.Title ?? "",
                                Url = stub.Url ?? "",
                                ActionType = stub.ActionType,
                                Preview = stub.Preview,
                                CoinCost = stub.CoinCost,
                                FileId = stub.FileId,
                                FileVersionId = stub.FileVersionId,
                                DesignId = stub.DesignId,
                                PageCount = stub.PageCount
                            });
                            fallbackOrder++;
                        }
                    }
                }
                document.Sections.Add(section);
            }
            string lessonPath = Path.Combine(pageDir, "_lesson.json");
            if (File.Exists(lessonPath))
            {
                LessonMeta meta = ZJson.DeserializeObject<LessonMeta>((IZContext)null, File.ReadAllText(lessonPath));
                if (meta != null)
                {
                    document.Lesson = new WebPageDocumentLesson
                    {
                        // The lesson's own id rather than the page's full id.
                        LessonId = id.StartsWith("lessons/", StringComparison.Ordinal) ? id.Substring("lessons/".Length) : id,
                        Complete = meta.Complete ?? "",
                        StepIds = new List<string>(meta.StepIds ?? new List<string>())
                    };
                    foreach (string stepId in document.Lesson.StepIds)
                    {
                        // A step's "/" separators become directory levels under the page
                        // directory, including for absolute steps.
                        string stepPath = Path.Combine(Path.Combine(pageDir, stepId.Replace('/', Path.DirectorySeparatorChar)), "_lesson_step.json");
                        // A step with no file, or one that reads as null, is left out. Step Order
                        // counts only the steps kept, so it can differ from the step's index in
                        // StepIds.
                        if (!File.Exists(stepPath)) continue;
                        LessonStepMeta step = ZJson.DeserializeObject<LessonStepMeta>((IZContext)null, File.ReadAllText(stepPath));
                        if (step == null) continue;
                        var editedStep = new WebPageDocumentLessonStep
                        {
                            // An absolute step names its own page; a relative one lives under this page.
                            StepId = stepId,
                            PageId = LessonStub.IsAbsoluteStep(stepId) ? stepId : id + "/" + stepId,
                            Order = document.Lesson.Steps.Count,
                            ChallengeRequirement = step.ChallengeRequirement
                        };
                        int challengeOrder = 0;
                        foreach (LessonChallengeMeta challenge in step.Challenges)
                        {
                            editedStep.Challenges.Add(new WebPageDocumentChallenge
                            {
                                ChallengeId = LessonStub.StepItemId(document.Lesson.LessonId, stepId) + "#" + challengeOrder.ToString(),
                                Order = challengeOrder++,
                                PlayableId = challenge.PlayableId,
                                PassingLevel = challenge.PassingLevel,
                                StartingLevel = challenge.StartingLevel,
                                MinRewardCoins = challenge.MinRewardCoins,
                                MaxRewardCoins = challenge.MaxRewardCoins,
                                MaxAttempts = challenge.MaxAttempts,
                                FlagVal = challenge.FlagVal
                            });
                        }
                        if (step.Quiz != null)
                        {
                            string quizId = LessonStub.StepItemId(document.Lesson.LessonId, stepId);
                            editedStep.Quiz = new WebPageDocumentQuiz { QuizId = quizId, Title = step.Quiz.Title };
                            int questionNumber = 0;
                            foreach (QuestionMeta question in step.Quiz.Questions)
                            {
                                // Questions and answers are numbered from 0 under the quiz id,
                                // e.g. "<quiz>-1-0" is the first answer of the second question.
                                string questionId = quizId + "-" + questionNumber.ToString();
                                var edited = new WebPageDocumentQuestion
                                {
                                    QuestionId = questionId,
                                    Order = questionNumber++,
                                    Heading = question.Heading,
                                    Body = question.Body
                                };
                                int answerNumber = 0;
                                foreach (string answer in question.Answers)
                                {
                                    string answerId = questionId + "-" + answerNumber.ToString();
                                    // The first listed answer is always recorded as the correct
                                    // one.
                                    if (answerNumber == 0) edited.CorrectAnswerId = answerId;
                                    edited.Answers.Add(new WebPageDocumentAnswer { AnswerId = answerId, Order = answerNumber++, Text = answer });
                                }
                                editedStep.Quiz.Questions.Add(edited);
                            }
                        }
                        document.Lesson.Steps.Add(editedStep);
                    }
                }
            }
            // Sorted last, once every member exists, so the ordering reflects everything that was
            // read.
            document.Sort();
            return document;
        }

        /// <summary>
        /// A page directory that is the checkout's own content tree, or inside it, is refused:
        /// a new page is submitted from an export folder outside the repository. Paths are
        /// compared fully resolved and without regard to case.
        /// </summary>
        /// <param name="pageDir">An existing page directory.</param>
        /// <param name="repoRoot">The checkout root.</param>
        public static void RefuseCheckoutContentTree(string pageDir, string repoRoot)
        {
            string checkoutContent = Path.GetFullPath(
                Path.Combine(repoRoot, "Assets", "web_pages"));
            string submitted = Path.GetFullPath(pageDir);
            // A separator is appended before the prefix test, so a sibling such as "web_pages2"
            // does not match "web_pages".
            string prefix = checkoutContent.TrimEnd(Path.DirectorySeparatorChar,
                    Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The Equals check catches the content root itself; the trimmed submitted path plus a
            // separator also equals the prefix.
            if ((submitted.TrimEnd(Path.DirectorySeparatorChar,
                        Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar)
                    .StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                || submitted.Equals(checkoutContent, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("author --new refuses a page directory "
                    + "inside the checkout's Assets/web_pages (" + submitted + "). "
                    + "Submit the export folder outside the repository.");
        }

        /// <summary>Ordinal, case-insensitive position of <paramref name="needle"/>.</summary>
        private static int IndexOf(string haystack, string needle)
            => haystack.IndexOf(needle, StringComparison.OrdinalIgnoreCase);

    }
}
