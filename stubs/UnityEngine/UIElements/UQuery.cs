// Stands in for Unity UI Toolkit's queries: Q/Query by type, name and classes over an element and its descendants (UQueryExtensions, UQueryBuilder<T>, UQueryState<T>).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    public static class UQueryExtensions
    {
        public static T Q<T>(this VisualElement e, string name = null, params string[] classes) where T : VisualElement
            => e.Query<T>(name, classes).First();

        public static T Q<T>(this VisualElement e, string name = null, string className = null) where T : VisualElement
            => e.Query<T>(name, className).First();

        public static VisualElement Q(this VisualElement e, string name = null, params string[] classes)
            => e.Query<VisualElement>(name, classes).First();

        public static VisualElement Q(this VisualElement e, string name = null, string className = null)
            => e.Query<VisualElement>(name, className).First();

        public static UQueryBuilder<T> Query<T>(this VisualElement e, string name = null, params string[] classes) where T : VisualElement
            => new UQueryBuilder<T>(e, name, classes);

        public static UQueryBuilder<T> Query<T>(this VisualElement e, string name = null, string className = null) where T : VisualElement
            => new UQueryBuilder<T>(e, name, className == null ? null : new[] { className });

        public static UQueryBuilder<VisualElement> Query(this VisualElement e, string name = null, params string[] classes)
            => new UQueryBuilder<VisualElement>(e, name, classes);

        public static UQueryBuilder<VisualElement> Query(this VisualElement e, string name = null, string className = null)
            => new UQueryBuilder<VisualElement>(e, name, className == null ? null : new[] { className });

        public static UQueryBuilder<VisualElement> Query(this VisualElement e) => new UQueryBuilder<VisualElement>(e, null, null);
    }

    public struct UQueryBuilder<T> : IEnumerable<T> where T : VisualElement
    {
        private readonly VisualElement _root;
        private readonly List<Func<VisualElement, bool>> _filters;

        internal UQueryBuilder(VisualElement root, string name, string[] classes)
        {
            _root = root;
            _filters = new List<Func<VisualElement, bool>>();
            if (!string.IsNullOrEmpty(name))
                _filters.Add(e => e.name == name);
            if (classes != null)
                foreach (string c in classes)
                    if (!string.IsNullOrEmpty(c))
                        _filters.Add(e => e.ClassListContains(c));
        }

        internal bool Matches(VisualElement e)
        {
            if (e is not T)
                return false;
            if (_filters != null)
                foreach (Func<VisualElement, bool> filter in _filters)
                    if (!filter(e))
                        return false;
            return true;
        }

        public T First()
        {
            foreach (T e in this)
                return e;
            return null;
        }

        public T AtIndex(int index)
        {
            int i = 0;
            foreach (T e in this)
                if (i++ == index)
                    return e;
            return null;
        }

        public List<T> ToList()
        {
            List<T> list = new List<T>();
            ToList(list);
            return list;
        }

        public void ToList(List<T> results)
        {
            foreach (T e in this)
                results.Add(e);
        }

        public void ForEach(Action<T> funcCall)
        {
            foreach (T e in ToList())
                funcCall(e);
        }

        public List<T2> ForEach<T2>(Func<T, T2> funcCall)
        {
            List<T2> result = new List<T2>();
            foreach (T e in ToList())
                result.Add(funcCall(e));
            return result;
        }

        public IEnumerator<T> GetEnumerator()
        {
            if (_root == null)
                yield break;
            Stack<VisualElement> stack = new Stack<VisualElement>();
            stack.Push(_root);
            while (stack.Count > 0)
            {
                VisualElement e = stack.Pop();
                if (Matches(e))
                    yield return (T)e;
                List<VisualElement> children = e.ChildList;
                for (int i = children.Count - 1; i >= 0; i--)
                    stack.Push(children[i]);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
