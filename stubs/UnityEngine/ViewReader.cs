// Stand-in for Unity's prefab assets: reads a view (.prefab text, format in README.md) into a template tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class ViewReader
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        static bool s_LoadedFolder;
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        sealed class Ctx
        {
            public GameObject root;
            public string file;
            public int line;
            public Exception Error(string message) { return new FormatException(file + ":" + line + ": " + message); }
        }

        internal static GameObject Read(string file, string rootName)
        {
            Ctx ctx = new Ctx { file = file, root = new GameObject(rootName, false) };
            List<KeyValuePair<Component, string>> fields = new List<KeyValuePair<Component, string>>();
            List<int> fieldLines = new List<int>();
            HashSet<Component> listed = new HashSet<Component>();
            string[] lines = File.ReadAllLines(file);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                ctx.line = n + 1;
                if (line.Length == 0 || line[0] == '#') continue;
                int pos = 0;
                string path = line[0] == '"' ? ReadQuoted(line, ref pos, ctx) : ReadToken(line, ref pos);
                GameObject go = Obj(ctx.root, path);
                while (true)
                {
                    while (pos < line.Length && char.IsWhiteSpace(line[pos])) pos++;
                    if (pos >= line.Length) break;
                    int start = pos;
                    while (pos < line.Length && (char.IsLetterOrDigit(line[pos]) || line[pos] == '_' || line[pos] == '.')) pos++;
                    string ident = line.Substring(start, pos - start);
                    if (ident.Length == 0) throw ctx.Error("unexpected '" + line[pos] + "'");
                    if (pos < line.Length && line[pos] == '=')
                    {
                        pos++;
                        Setting(go, ident, ReadToken(line, ref pos), ctx);
                        continue;
                    }
                    Component comp = AddComponent(go, ident, listed, ctx);
                    if (pos < line.Length && line[pos] == '(')
                    {
                        string args = ReadBalanced(line, ref pos, ctx);
                        if (comp == null) continue;
                        fields.Add(new KeyValuePair<Component, string>(comp, args));
                        fieldLines.Add(n + 1);
                    }
                }
            }
            for (int i = 0; i < fields.Count; i++)
            {
                ctx.line = fieldLines[i];
                foreach (string part in Split(fields[i].Value, ';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq <= 0) throw ctx.Error("expected field=value in '" + part + "'");
                    SetMember(fields[i].Key, part.Substring(0, eq).Trim(), part.Substring(eq + 1).Trim(), ctx);
                }
            }
            return ctx.root;
        }

        static GameObject Obj(GameObject root, string path)
        {
            GameObject cur = root;
            if (path == ".") return root;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0 || part == ".") continue;
                Transform found = cur.m_Transform.Find(part);
                if (found == null)
                {
                    GameObject g = new GameObject(part, false);
                    g.m_Transform.m_Parent = cur.m_Transform;
                    cur.m_Transform.m_Children.Add(g.m_Transform);
                    found = g.m_Transform;
                }
                cur = found.m_GameObject;
            }
            return cur;
        }

        static void Setting(GameObject go, string key, string value, Ctx ctx)
        {
            switch (key)
            {
                case "active": go.m_ActiveSelf = (bool)Convert(value, typeof(bool), ctx); break;
                case "localPosition": go.m_Transform.localPosition = (Vector3)Convert(value, typeof(Vector3), ctx); break;
                case "localEulerAngles": go.m_Transform.localEulerAngles = (Vector3)Convert(value, typeof(Vector3), ctx); break;
                case "localScale": go.m_Transform.localScale = (Vector3)Convert(value, typeof(Vector3), ctx); break;
                case "layer":
                    int layer;
                    if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out layer)) layer = LayerMask.NameToLayer(Unquote(value, ctx));
                    if (layer < 0) throw ctx.Error("unknown layer " + value);
                    go.layer = layer;
                    break;
                default: throw ctx.Error("unknown setting " + key);
            }
        }

        // A component listed on a line; one added earlier only through [RequireComponent] is reused.
        static Component AddComponent(GameObject go, string typeName, HashSet<Component> listed, Ctx ctx)
        {
            Type t = FindType(typeName, ctx);
            if (t == null)
            {
                // Like a missing script in Unity: warned about and left out.
                Debug.LogWarning(ctx.file + ":" + ctx.line + ": no component class " + typeName + "; left out");
                return null;
            }
            if (t == typeof(Transform)) return go.m_Transform;
            Component c = go.m_Components.Find(x => x.GetType() == t && !listed.Contains(x)) ?? go.AddComponentQuiet(t);
            listed.Add(c);
            return c;
        }

        static Type FindType(string name, Ctx ctx)
        {
            if (s_Types.TryGetValue(name, out Type found)) return found;
            found = Search(name, ctx);
            if (found == null && !s_LoadedFolder)
            {
                s_LoadedFolder = true;
                foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                {
                    try { Assembly.Load(AssemblyName.GetAssemblyName(dll)); }
                    catch (Exception) { }
                }
                found = Search(name, ctx);
            }
            s_Types[name] = found;
            return found;
        }

        static Type Search(string name, Ctx ctx)
        {
            Type found = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t == null || t.IsAbstract || !(t.IsPublic || t.IsNestedPublic) || !typeof(Component).IsAssignableFrom(t)) continue;
                    if (t.Name != name && t.FullName != name) continue;
                    if (found != null && found != t) throw ctx.Error("component class " + name + " is ambiguous; write its full name");
                    found = t;
                }
            }
            return found;
        }

        static void SetMember(object target, string name, string value, Ctx ctx)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Declared);
                if (f != null && !f.IsStatic && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                {
                    f.SetValue(target, Convert(value, f.FieldType, ctx));
                    return;
                }
                // Public property setters are called here too. Unity's serialization writes only
                // fields, so a setter's side effects run with this reader but not in Unity.
                PropertyInfo p = t.GetProperty(name, Declared);
                if (p != null && p.GetSetMethod(false) != null && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, ctx));
                    return;
                }
            }
            throw ctx.Error(target.GetType().Name + " has no settable field " + name);
        }

        static object Convert(string text, Type type, Ctx ctx)
        {
            text = text.Trim();
            if (text == "null") return null;
            if (text.StartsWith("@")) return Reference(text.Substring(1), type, ctx);
            if (text.StartsWith("res:"))
                return Resources.Load(Unquote(text.Substring(4), ctx), type == typeof(object) ? typeof(Object) : type);
            if (text.StartsWith("\"")) return Unquote(text, ctx);
            if (text.StartsWith("[")) return List(text, type, ctx);
            if (text.StartsWith("(")) return Tuple(text, type, ctx);
            try
            {
                if (type.IsEnum) return Enum.Parse(type, text);
                if (type == typeof(bool)) return bool.Parse(text);
                if (type == typeof(string)) return text;
                if (text.EndsWith("f") || text.EndsWith("F")) text = text.Substring(0, text.Length - 1);
                if (type == typeof(object)) return float.Parse(text, CultureInfo.InvariantCulture);
                return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (!(e is FormatException && e.Message.StartsWith(ctx.file)))
            {
                throw ctx.Error("cannot read '" + text + "' as " + type.Name);
            }
        }

        static object Reference(string path, Type type, Ctx ctx)
        {
            path = path.StartsWith("\"") ? Unquote(path, ctx) : path;
            Transform t = path == "." ? ctx.root.m_Transform : ctx.root.m_Transform.Find(path);
            if (t == null) throw ctx.Error("no object " + path + " in the view");
            if (type.IsAssignableFrom(typeof(GameObject))) return t.m_GameObject;
            Component c = t.m_GameObject.GetComponent(type);
            if (c == null) throw ctx.Error("no " + type.Name + " on " + path);
            return c;
        }

        static object List(string text, Type type, Ctx ctx)
        {
            if (!text.EndsWith("]")) throw ctx.Error("unclosed list " + text);
            Type elem = type.IsArray ? type.GetElementType()
                : type == typeof(AnimationCurve) ? typeof(Keyframe)
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0]
                : throw ctx.Error(type.Name + " is not a list");
            List<string> items = Split(text.Substring(1, text.Length - 2), ',');
            Array arr = Array.CreateInstance(elem, items.Count);
            for (int i = 0; i < items.Count; i++) arr.SetValue(Convert(items[i], elem, ctx), i);
            if (type.IsArray) return arr;
            if (type == typeof(AnimationCurve)) return new AnimationCurve((Keyframe[])arr);
            IList list = (IList)Activator.CreateInstance(type);
            foreach (object o in arr) list.Add(o);
            return list;
        }

        static object Tuple(string text, Type type, Ctx ctx)
        {
            if (!text.EndsWith(")")) throw ctx.Error("unclosed vector " + text);
            List<string> parts = Split(text.Substring(1, text.Length - 2), ',');
            float[] v = new float[parts.Count];
            for (int i = 0; i < v.Length; i++) v[i] = (float)Convert(parts[i], typeof(float), ctx);
            float At(int i) { return i < v.Length ? v[i] : 0f; }
            if (type == typeof(Vector3)) return new Vector3(At(0), At(1), At(2));
            if (type == typeof(Vector2)) return new Vector2(At(0), At(1));
            if (type == typeof(Color)) return new Color(At(0), At(1), At(2), v.Length > 3 ? v[3] : 1f);
            if (type == typeof(Quaternion)) return Quaternion.Euler(At(0), At(1), At(2));
            if (type == typeof(Keyframe)) return new Keyframe(At(0), At(1), At(2), At(3));
            throw ctx.Error("cannot read a vector as " + type.Name);
        }

        static string ReadToken(string s, ref int pos)
        {
            int start = pos, depth = 0;
            bool quoted = false;
            for (; pos < s.Length; pos++)
            {
                char c = s[pos];
                if (quoted) { if (c == '\\') pos++; else if (c == '"') quoted = false; continue; }
                if (c == '"') quoted = true;
                else if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;
                else if (depth == 0 && char.IsWhiteSpace(c)) break;
            }
            return s.Substring(start, Math.Min(pos, s.Length) - start);
        }

        static string ReadBalanced(string s, ref int pos, Ctx ctx)
        {
            int start = pos + 1, depth = 0;
            bool quoted = false;
            for (; pos < s.Length; pos++)
            {
                char c = s[pos];
                if (quoted) { if (c == '\\') pos++; else if (c == '"') quoted = false; continue; }
                if (c == '"') quoted = true;
                else if (c == '(' || c == '[') depth++;
                else if ((c == ')' || c == ']') && --depth == 0) { pos++; return s.Substring(start, pos - 1 - start); }
            }
            throw ctx.Error("unclosed (");
        }

        static string ReadQuoted(string s, ref int pos, Ctx ctx)
        {
            int start = pos;
            pos++;
            for (; pos < s.Length; pos++)
            {
                if (s[pos] == '\\') pos++;
                else if (s[pos] == '"') { pos++; return Unquote(s.Substring(start, pos - start), ctx); }
            }
            throw ctx.Error("unclosed \"");
        }

        static string Unquote(string s, Ctx ctx)
        {
            if (!s.StartsWith("\"")) return s;
            if (s.Length < 2 || !s.EndsWith("\"")) throw ctx.Error("unclosed string " + s);
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i < s.Length - 1; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length - 1)
                {
                    c = s[++i];
                    sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        // Splits at sep outside quotes, parentheses and brackets; empty parts are dropped.
        static List<string> Split(string s, char sep)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i <= s.Length; i++)
            {
                if (i < s.Length)
                {
                    char c = s[i];
                    if (quoted) { if (c == '\\') i++; else if (c == '"') quoted = false; continue; }
                    if (c == '"') { quoted = true; continue; }
                    if (c == '(' || c == '[') depth++;
                    else if (c == ')' || c == ']') depth--;
                    if (c != sep || depth != 0) continue;
                }
                string part = s.Substring(start, Math.Min(i, s.Length) - start).Trim();
                if (part.Length > 0) parts.Add(part);
                start = i + 1;
            }
            return parts;
        }
    }
}
