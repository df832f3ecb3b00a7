using System;
using System.Collections.Generic;
using Veldetro.Core.Localization;

namespace Lib.UI
{
    /// <summary>
    /// Texts bound to catalogue keys: each refresh resolves every key in the language and hands the
    /// text to its element. Binding an element again replaces its earlier binding.
    /// </summary>
    public class LocaleTextBindings
    {
        private readonly List<Binding> _bindings = new List<Binding>();

        public void Bind(object element, string key, Func<object[]> args, Action<string> apply) =>
            Add(new Binding(element, language => args == null ? UiStrings.Text(language, key) : UiStrings.Format(language, key, args()), apply));

        public void BindPlural(object element, string key, Func<int> count, Action<string> apply) =>
            Add(new Binding(element, language => UiStrings.Plural(language, key, count()), apply));

        public void Refresh(string language)
        {
            foreach (var binding in _bindings.ToArray())
                binding.Apply(binding.Resolve(language));
        }

        /// <summary>
        /// A template literal that names a catalogue key.
        /// </summary>
        public static bool IsStaticSourceKey(string raw) => !string.IsNullOrWhiteSpace(raw) && UiStrings.HasKey(raw);

        private void Add(Binding binding)
        {
            _bindings.RemoveAll(b => ReferenceEquals(b.Element, binding.Element));
            _bindings.Add(binding);
        }

        private sealed class Binding
        {
            public readonly object Element;
            public readonly Func<string, string> Resolve;
            public readonly Action<string> Apply;

            public Binding(object element, Func<string, string> resolve, Action<string> apply)
            {
                Element = element;
                Resolve = resolve;
                Apply = apply;
            }
        }
    }
}
