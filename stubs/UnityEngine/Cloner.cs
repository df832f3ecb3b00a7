// Stand-in for the engine's object copy behind Object.Instantiate: clones a hierarchy with its serialized fields, remapping references inside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly HashSet<string> EngineState = new HashSet<string>
        {
            "_children", "_parent", "_coroutines", "<Awoken>k__BackingField", "<EnableCalled>k__BackingField", "<Started>k__BackingField", "_gameObject"
        };

        public static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            switch (original)
            {
                case GameObject go:
                    return CloneHierarchy(go, parent, worldPositionStays);
                case Component c:
                    var owner = c.gameObject;
                    int index = owner.Components.ToList().IndexOf(c);
                    var clone = CloneHierarchy(owner, parent, worldPositionStays);
                    return clone.Components[index];
                default:
                    var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                    CopyFields(original, copy, new Dictionary<Object, Object>(), false);
                    copy.name = original.name + "(Clone)";
                    return copy;
            }
        }

        private static GameObject CloneHierarchy(GameObject original, Transform parent, bool worldPositionStays)
        {
            var map = new Dictionary<Object, Object>();
            var root = Build(original, map);
            root.name = original.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, pair.Value, map, true);
                }
            }
            if (parent != null)
            {
                var t = root.transform;
                var world = (t.position, t.rotation);
                t.AttachSilently(parent);
                if (worldPositionStays)
                {
                    t.position = world.position;
                    t.rotation = world.rotation;
                }
            }
            foreach (var go in root.Hierarchy().ToList())
            {
                if (go.activeInHierarchy)
                {
                    go.Activated();
                }
            }
            return root;
        }

        private static GameObject Build(GameObject original, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(original.name);
            clone.SetActiveSilently(original.activeSelf);
            clone.tag = original.tag;
            clone.layer = original.layer;
            map[original] = clone;
            foreach (var component in original.Components)
            {
                var copy = component is Transform ? clone.AddComponentInactive(component.GetType()) : clone.AddComponentRaw(component.GetType());
                map[component] = copy;
            }
            foreach (Transform child in original.transform)
            {
                var childClone = Build(child.gameObject, map);
                childClone.transform.AttachSilently(clone.transform);
            }
            return clone;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool serializedOnly)
        {
            for (var type = from.GetType(); type != null && type != typeof(Component) && type != typeof(Object) && type != typeof(object); type = type.BaseType)
            {
                bool engineType = type.Assembly == typeof(Cloner).Assembly;
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (EngineState.Contains(field.Name) || field.IsNotSerialized || typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        continue;
                    }
                    if (serializedOnly && !engineType && (field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true))))
                    {
                        continue;
                    }
                    var value = field.GetValue(from);
                    if (value != null && !IsCopied(value.GetType()))
                    {
                        continue;
                    }
                    field.SetValue(to, Remap(value, map));
                }
            }
        }

        private static bool IsCopied(Type type) =>
            !typeof(Events.UnityEventBase).IsAssignableFrom(type) && (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || type.IsArray || type == typeof(Gradient)
            || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) || type.IsDefined(typeof(SerializableAttribute), false));

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out var mapped) ? mapped : obj;
                case Gradient gradient:
                    return gradient.Copy();
                case Array array:
                    var arrayCopy = (Array)array.Clone();
                    if (!array.GetType().GetElementType().IsValueType)
                    {
                        for (int i = 0; i < arrayCopy.Length; i++)
                        {
                            arrayCopy.SetValue(Remap(arrayCopy.GetValue(i), map), i);
                        }
                    }
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                    {
                        listCopy.Add(Remap(item, map));
                    }
                    return listCopy;
                case var serializable when !value.GetType().IsValueType && value.GetType() != typeof(string) && value.GetType().GetConstructor(Type.EmptyTypes) != null:
                    var copy = Activator.CreateInstance(serializable.GetType());
                    CopyFields(serializable, copy, map, true);
                    return copy;
                default:
                    return value;
            }
        }
    }
}
