// Stand-in for Unity's serialization of script fields: not Unity. It gives new components empty
// lists, arrays, strings and [Serializable] objects where the engine would, and copies the serialized
// fields when an object is instantiated, with references inside the copied hierarchy pointing into
// the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class SerializedFields
    {
        /// <summary>
        /// Nesting of serialized objects stops at depth 7 here, while Unity's serializer goes down
        /// to its depth limit of 10.
        /// </summary>
        const int MaxDepth = 7;
        static readonly Assembly engine = typeof(Object).Assembly;
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static IEnumerable<(FieldInfo field, bool builtIn)> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    yield return (f, t.Assembly == engine);
        }

        static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
            && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType, true);

        static bool IsSerializable(Type t, bool collections)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return collections && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return collections && IsSerializable(t.GetGenericArguments()[0], false);
            if (t.IsInterface || t.IsAbstract || t.IsGenericType || (t.Namespace ?? "").StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object Create(Type t) =>
            t.IsValueType || t.GetConstructor(Declared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);

        /// <summary>Fills the null serialized fields of a new script object as the engine does.</summary>
        internal static void InitFields(object target, int depth = 0)
        {
            foreach (var (f, builtIn) in Fields(target.GetType()))
            {
                if (builtIn || !IsSerialized(f)) continue;
                Type t = f.FieldType;
                object value = f.GetValue(target);
                if (t.IsValueType)
                {
                    if (t.IsPrimitive || t.IsEnum || t.Assembly == engine || depth >= MaxDepth) continue;
                    InitFields(value, depth + 1);
                    f.SetValue(target, value);
                }
                else if (value == null && !typeof(Object).IsAssignableFrom(t))
                {
                    if (t == typeof(string)) value = "";
                    else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                    else if (depth < MaxDepth)
                    {
                        value = Create(t);
                        if (t.Assembly != engine) InitFields(value, depth + 1);
                    }
                    f.SetValue(target, value);
                }
            }
        }

        /// <summary>Copies the fields the engine would copy; map sends references into the copy.</summary>
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var (f, builtIn) in Fields(from.GetType()))
            {
                if (builtIn)
                {
                    if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(to, CopyValue(f.GetValue(from), map, depth, true));
                }
                else if (IsSerialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map, depth, false));
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth, bool builtIn)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map != null && map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(CopyValue(array.GetValue(i), map, depth, builtIn), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) listCopy.Add(CopyValue(item, map, depth, builtIn));
                    return listCopy;
                case IDictionary dictionary:
                    var dictionaryCopy = (IDictionary)Activator.CreateInstance(value.GetType());
                    foreach (DictionaryEntry e in dictionary) dictionaryCopy[e.Key] = e.Value;
                    return dictionaryCopy;
            }
            Type t = value.GetType();
            if (builtIn || t.IsPrimitive || t.IsEnum || t.Assembly == engine || depth >= MaxDepth) return value;
            object copy = Create(t);
            CopyFields(value, copy, map, depth + 1);
            return copy;
        }
    }
}
