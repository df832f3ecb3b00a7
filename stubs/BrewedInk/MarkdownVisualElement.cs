// Stand-in for BrewedInk's MarkdownVisualElement: a markdown document built as elements (headings, paragraphs, lists, quotes, code with a copy button, emphasis as rich text, clickable links).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UIElements;

namespace BrewedInk.MarkdownSupport
{
    public class MarkdownVisualElement : VisualElement
    {
        private static readonly Regex Heading = new Regex(@"^(#{1,6})\s+(.*)$");
        private static readonly Regex Bullet = new Regex(@"^\s*[-*+]\s+(.*)$");
        private static readonly Regex Numbered = new Regex(@"^\s*(\d+)[.)]\s+(.*)$");
        private static readonly Regex Link = new Regex(@"\[([^\]]*)\]\(\s*([^)\s]*)(?:\s+""[^""]*"")?\s*\)");
        private static readonly Regex Bold = new Regex(@"(\*\*|__)(.+?)\1");
        private static readonly Regex Italic = new Regex(@"(?<![*_\w])([*_])(?!\s)(.+?)(?<!\s)\1(?![*_\w])");
        private static readonly Regex Code = new Regex(@"`([^`]+)`");

        public Action<MarkdownLinkUri> OnClickedUri { get; set; }

        public string Markdown { get; }

        public UMarkdownContext Context { get; }

        public MarkdownVisualElement(string markdown, UMarkdownContext context)
        {
            Markdown = markdown;
            Context = context;
            AddToClassList("markdown");
            Build(markdown);
        }

        private void Build(string markdown)
        {
            var lines = markdown.Replace("\r\n", "\n").Split('\n');
            var paragraph = new List<string>();
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (line.TrimStart().StartsWith("```", StringComparison.Ordinal))
                {
                    Flush(paragraph);
                    var code = new List<string>();
                    for (i++; i < lines.Length && !lines[i].TrimStart().StartsWith("```", StringComparison.Ordinal); i++)
                        code.Add(lines[i]);
                    Add(CodeBlock(string.Join("\n", code)));
                    continue;
                }

                if (string.IsNullOrWhiteSpace(line))
                {
                    Flush(paragraph);
                    continue;
                }

                Match m;
                if ((m = Heading.Match(line)).Success)
                {
                    Flush(paragraph);
                    Add(Block("markdown-h" + m.Groups[1].Length, m.Groups[2].Value.Trim()));
                }
                else if ((m = Bullet.Match(line)).Success)
                {
                    Flush(paragraph);
                    Add(ListItem("•", m.Groups[1].Value));
                }
                else if ((m = Numbered.Match(line)).Success)
                {
                    Flush(paragraph);
                    Add(ListItem(m.Groups[1].Value + ".", m.Groups[2].Value));
                }
                else if (line.TrimStart().StartsWith(">", StringComparison.Ordinal))
                {
                    Flush(paragraph);
                    Add(Block("markdown-quote", line.TrimStart().TrimStart('>').Trim()));
                }
                else
                {
                    paragraph.Add(line.Trim());
                }
            }

            Flush(paragraph);
        }

        private void Flush(List<string> paragraph)
        {
            if (paragraph.Count == 0) return;
            Add(Block("markdown-paragraph", string.Join(" ", paragraph)));
            paragraph.Clear();
        }

        private VisualElement ListItem(string marker, string text)
        {
            var item = new VisualElement();
            item.AddToClassList("markdown-list-item");
            item.style.flexDirection = FlexDirection.Row;
            item.Add(new Label(marker));
            item.Add(Block("markdown-list-text", text));
            return item;
        }

        private VisualElement CodeBlock(string code)
        {
            var block = new VisualElement();
            block.AddToClassList("markdown-code");
            block.Add(new Label(code) { enableRichText = false });
            block.Add(new Button(() => UMarkdownConverter.CopyToClipboard?.Invoke(code)) { text = "Copy" });
            return block;
        }

        // Text runs become labels with rich-text emphasis; each link becomes its own link element.
        private VisualElement Block(string className, string text)
        {
            var block = new VisualElement();
            block.AddToClassList(className);
            block.style.flexDirection = FlexDirection.Row;
            block.style.flexWrap = Wrap.Wrap;
            var at = 0;
            foreach (Match link in Link.Matches(text))
            {
                AddRun(block, text.Substring(at, link.Index - at));
                block.Add(new LinkElement(Emphasis(link.Groups[1].Value), new MarkdownLinkUri(link.Groups[2].Value), this));
                at = link.Index + link.Length;
            }

            AddRun(block, text.Substring(at));
            return block;
        }

        private static void AddRun(VisualElement block, string run)
        {
            if (string.IsNullOrEmpty(run)) return;
            block.Add(new Label(Emphasis(run)));
        }

        private static string Emphasis(string text)
        {
            text = Code.Replace(text, "$1");
            text = Bold.Replace(text, "<b>$2</b>");
            return Italic.Replace(text, "<i>$2</i>");
        }
    }
}
