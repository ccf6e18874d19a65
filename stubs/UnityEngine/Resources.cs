// Stand-in for the Unity engine (not the engine): Resources, with JSON prefabs, text assets and blank placeholder art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		class Art
		{
			public string path;
			public string kind;
			public int count = -1;
			public string[] names = new string[0];
		}

		static string folder;
		static string folderSetting;
		static Dictionary<string, string> files;
		static Dictionary<string, Art> art;
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Sprite[]> sheets = new Dictionary<string, Sprite[]>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		public static Object Load(string path)
		{
			Index();
			string key = Normalize(path);
			Object found;
			if (cache.TryGetValue(key, out found))
				return found;
			string file;
			if (files.TryGetValue(key, out file))
			{
				if (file.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
					return LoadPrefab(key, file);
				TextAsset text = new TextAsset { name = Path.GetFileNameWithoutExtension(file), content = File.ReadAllText(file) };
				cache[key] = text;
				return text;
			}
			Art a;
			if (art.TryGetValue(key, out a))
			{
				Object o = a.kind == "Sprite" ? Sheet(key)[0] : Placeholder(a.kind, a.path);
				cache[key] = o;
				return o;
			}
			// Unity returns null quietly for a missing asset; this stub also writes a line to
			// standard error and caches the null, so later loads of that path return null at once.
			Console.Error.WriteLine("Resources.Load: nothing at \"" + path + "\"");
			cache[key] = null;
			return null;
		}

		/// <summary>
		/// Unity loads every asset in a folder at this path; here only a listed sprite sheet gives
		/// several objects, and any other path gives at most the one object Load finds, so a folder
		/// with no file of its own name yields an empty array.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			Index();
			string key = Normalize(path);
			if (typeof(T).IsAssignableFrom(typeof(Sprite)) && art.ContainsKey(key) && art[key].kind == "Sprite")
			{
				Sprite[] sheet = Sheet(key);
				T[] result = new T[sheet.Length];
				for (int i = 0; i < sheet.Length; i++)
					result[i] = (T)(Object)sheet[i];
				return result;
			}
			T one = Load(path) as T;
			return one != null ? new T[] { one } : new T[0];
		}

		// ---- the folder and its index ----

		static void Index()
		{
			// Unlike Unity's fixed build contents, the folder is chosen again whenever
			// UNITY_RESOURCES changes, and every cache is cleared then, so objects loaded before
			// are not handed out again.
			string setting = Environment.GetEnvironmentVariable("UNITY_RESOURCES") ?? "";
			if (files != null && setting == folderSetting)
				return;
			folderSetting = setting;
			cache.Clear();
			sheets.Clear();
			placeholders.Clear();
			files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			art = new Dictionary<string, Art>(StringComparer.OrdinalIgnoreCase);
			folder = setting != "" ? setting : FindFolder();
			if (folder == null || !Directory.Exists(folder))
			{
				Console.Error.WriteLine("Resources: no Resources folder found");
				return;
			}
			foreach (string f in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
			{
				if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
					continue;
				string rel = Path.GetRelativePath(folder, f).Replace('\\', '/');
				string key = Normalize(Path.ChangeExtension(rel, null));
				// A JSON prefab wins over another file of the same name.
				if (!files.ContainsKey(key) || f.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
					files[key] = f;
			}
			files.Remove("placeholder-art");
			string list = Path.Combine(folder, "placeholder-art.txt");
			if (File.Exists(list))
				foreach (string line in File.ReadAllLines(list))
				{
					string l = line.Trim();
					if (l == "" || l.StartsWith("#"))
						continue;
					string[] parts = l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length < 2)
						continue;
					Art a = new Art { path = Normalize(parts[0]), kind = parts[1] };
					int next = 2, count;
					if (parts.Length > 2 && int.TryParse(parts[2], out count))
					{
						a.count = count;
						next = 3;
					}
					a.names = new string[parts.Length - next];
					Array.Copy(parts, next, a.names, 0, a.names.Length);
					if (a.count < 0 && a.names.Length > 0)
						a.count = a.names.Length;
					art[a.path] = a;
				}
		}

		static string FindFolder()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (File.Exists(Path.Combine(d.FullName, "Resources", "placeholder-art.txt")))
						return Path.Combine(d.FullName, "Resources");
			return null;
		}

		static string Normalize(string path)
		{
			return (path ?? "").Trim().Replace('\\', '/').Trim('/');
		}

		static string LastSegment(string path)
		{
			int i = path.LastIndexOf('/');
			return i >= 0 ? path.Substring(i + 1) : path;
		}

		// ---- placeholder art ----

		// The sprites of a sheet (always the same objects). A listed sheet without a count or names is one sprite
		// named after the file; otherwise the unnamed ones are "<file>_<index>". An unlisted sheet is one sprite.
		static Sprite[] Sheet(string key)
		{
			Sprite[] sheet;
			if (sheets.TryGetValue(key, out sheet))
				return sheet;
			Art a;
			string last = LastSegment(art.TryGetValue(key, out a) ? a.path : key);
			if (a == null || a.count < 0)
				sheet = new Sprite[] { new Sprite { name = last } };
			else
			{
				sheet = new Sprite[Math.Max(1, a.count)];
				for (int i = 0; i < sheet.Length; i++)
					sheet[i] = new Sprite { name = i < a.names.Length ? a.names[i] : last + "_" + i };
			}
			sheets[key] = sheet;
			return sheet;
		}

		static Object Placeholder(string kind, string key)
		{
			Object o;
			if (kind == "AudioClip") o = new AudioClip();
			else if (kind == "Texture2D") o = new Texture2D();
			else if (kind == "TextMeshProFont") o = new TMPro.TextMeshProFont();
			else if (kind == "GUISkin") o = new GUISkin();
			else if (kind == "Shader") o = new Shader();
			else if (kind == "Material") o = new Material();
			else o = new Object();
			o.name = LastSegment(key);
			return o;
		}

		// "sheet", "sheet:3" or "sheet:name".
		static Sprite SpriteFor(string s)
		{
			Index();
			string sheetPath = s, pick = null;
			int colon = s.LastIndexOf(':');
			if (colon >= 0)
			{
				sheetPath = s.Substring(0, colon);
				pick = s.Substring(colon + 1);
			}
			Sprite[] sheet = Sheet(Normalize(sheetPath));
			if (pick == null)
				return sheet[0];
			int index;
			if (int.TryParse(pick, out index))
				return index >= 0 && index < sheet.Length ? sheet[index] : null;
			foreach (Sprite sp in sheet)
				if (sp.name == pick)
					return sp;
			Console.Error.WriteLine("Resources: no sprite \"" + pick + "\" in \"" + sheetPath + "\"");
			return null;
		}

		// ---- prefabs ----

		class PendingFields
		{
			public object target;
			public JsonElement fields;
		}

		static GameObject LoadPrefab(string key, string file)
		{
			JsonDocument doc;
			try
			{
				doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Resources: prefab \"" + key + "\" is not valid JSON: " + e.Message);
				cache[key] = null;
				return null;
			}
			Engine.templateDepth++;
			try
			{
				List<PendingFields> pending = new List<PendingFields>();
				GameObject root = MakeNode(doc.RootElement, Path.GetFileNameWithoutExtension(file), null, pending, key);
				// Cached before the fields are set, so a prefab may refer to itself.
				cache[key] = root;
				foreach (PendingFields p in pending)
					foreach (JsonProperty f in p.fields.EnumerateObject())
					{
						try
						{
							SetMember(p.target, f.Name, f.Value, root, key);
						}
						catch (Exception e)
						{
							Console.Error.WriteLine("Resources: prefab \"" + key + "\": cannot set " + p.target.GetType().Name + "." + f.Name + ": " + e.Message);
						}
					}
				return root;
			}
			finally
			{
				Engine.templateDepth--;
			}
		}

		static GameObject MakeNode(JsonElement node, string name, Transform parent, List<PendingFields> pending, string prefab)
		{
			GameObject g = null;
			JsonElement basePath;
			if (node.ValueKind == JsonValueKind.Object && node.TryGetProperty("prefab", out basePath) && basePath.ValueKind == JsonValueKind.String)
			{
				GameObject template = Load(basePath.GetString()) as GameObject;
				if (template != null)
				{
					g = Cloner.CloneTree(template, template.transform.position, template.transform.rotation);
					g.name = name;
				}
			}
			if (g == null)
				g = new GameObject(name);
			if (parent != null)
			{
				Transform t = g.transform;
				t.parentRaw = parent;
				parent.children.Add(t);
			}
			ApplyNode(node, g, pending, prefab);
			return g;
		}

		static void ApplyNode(JsonElement node, GameObject g, List<PendingFields> pending, string prefab)
		{
			if (node.ValueKind != JsonValueKind.Object)
				return;
			JsonElement v;
			if (node.TryGetProperty("tag", out v) && v.ValueKind == JsonValueKind.String) g.tag = v.GetString();
			if (node.TryGetProperty("layer", out v) && v.ValueKind == JsonValueKind.Number) g.layer = v.GetInt32();
			if (node.TryGetProperty("active", out v) && (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False)) g.SetActiveRaw(v.GetBoolean());
			if (node.TryGetProperty("position", out v)) g.transform.localPosition = (Vector3)Convert(v, typeof(Vector3), null, prefab);
			if (node.TryGetProperty("scale", out v)) g.transform.localScale = (Vector3)Convert(v, typeof(Vector3), null, prefab);
			if (node.TryGetProperty("components", out v) && v.ValueKind == JsonValueKind.Object)
				foreach (JsonProperty c in v.EnumerateObject())
				{
					Type type = Engine.FindType(c.Name);
					if (type == null)
					{
						Console.Error.WriteLine("Resources: prefab \"" + prefab + "\": no component class \"" + c.Name + "\"");
						continue;
					}
					Component comp = g.GetComponent(type);
					if (comp == null || comp.GetType() != type)
						comp = g.AddComponent(type);
					if (c.Value.ValueKind == JsonValueKind.Object)
						pending.Add(new PendingFields { target = comp, fields = c.Value });
				}
			if (node.TryGetProperty("children", out v) && v.ValueKind == JsonValueKind.Object)
				foreach (JsonProperty c in v.EnumerateObject())
				{
					Transform existing = g.transform.FindChild(c.Name);
					if (existing != null)
						ApplyNode(c.Value, existing.gameObject, pending, prefab);
					else
						MakeNode(c.Value, c.Name, g.transform, pending, prefab);
				}
		}

		// Sets a field (any visibility, declared on the class or a base) or a settable property by name.
		static void SetMember(object target, string name, JsonElement value, GameObject root, string prefab)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null)
				{
					f.SetValue(target, Convert(value, f.FieldType, root, prefab));
					return;
				}
				PropertyInfo p = t.GetProperty(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (p != null && p.CanWrite)
				{
					p.SetValue(target, Convert(value, p.PropertyType, root, prefab));
					return;
				}
			}
			Console.Error.WriteLine("Resources: prefab \"" + prefab + "\": " + target.GetType().Name + " has no field \"" + name + "\"");
		}

		static float[] Floats(JsonElement v)
		{
			List<float> list = new List<float>();
			if (v.ValueKind == JsonValueKind.Array)
				foreach (JsonElement e in v.EnumerateArray())
					list.Add(e.ValueKind == JsonValueKind.Number ? e.GetSingle() : 0f);
			while (list.Count < 4)
				list.Add(list.Count == 3 ? 1f : 0f);
			return list.ToArray();
		}

		static object Convert(JsonElement v, Type type, GameObject root, string prefab)
		{
			if (v.ValueKind == JsonValueKind.Null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type == typeof(string))
				return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (type == typeof(bool))
				return v.ValueKind == JsonValueKind.True || (v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0);
			if (type.IsEnum)
				return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
			if (type.IsPrimitive || type == typeof(decimal))
			{
				double d = v.ValueKind == JsonValueKind.String ? double.Parse(v.GetString(), CultureInfo.InvariantCulture) : v.GetDouble();
				return System.Convert.ChangeType(d, type, CultureInfo.InvariantCulture);
			}
			if (type == typeof(Vector2)) { float[] f = Floats(v); return new Vector2(f[0], f[1]); }
			if (type == typeof(Vector3)) { float[] f = Floats(v); return new Vector3(f[0], f[1], f[2]); }
			if (type == typeof(Color)) { float[] f = Floats(v); return new Color(f[0], f[1], f[2], f[3]); }
			if (type == typeof(Quaternion)) { float[] f = Floats(v); return new Quaternion(f[0], f[1], f[2], f[3]); }
			if (type == typeof(Sprite[]) && v.ValueKind == JsonValueKind.String)
			{
				Sprite[] sheet = Sheet(Normalize(v.GetString().Split(':')[0]));
				return (Sprite[])sheet.Clone();
			}
			if (type.IsArray && v.ValueKind == JsonValueKind.Array)
			{
				Type et = type.GetElementType();
				Array arr = Array.CreateInstance(et, v.GetArrayLength());
				int i = 0;
				foreach (JsonElement e in v.EnumerateArray())
					arr.SetValue(Convert(e, et, root, prefab), i++);
				return arr;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && v.ValueKind == JsonValueKind.Array)
			{
				Type et = type.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement e in v.EnumerateArray())
					list.Add(Convert(e, et, root, prefab));
				return list;
			}
			if (typeof(Object).IsAssignableFrom(type) && v.ValueKind == JsonValueKind.String)
				return ObjectFor(v.GetString(), type, root, prefab);
			try
			{
				return JsonSerializer.Deserialize(v.GetRawText(), type, new JsonSerializerOptions { IncludeFields = true });
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Resources: prefab \"" + prefab + "\": cannot read " + v.GetRawText() + " as " + type.Name + ": " + e.Message);
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
		}

		// A child of the prefab root ("." = the root, "a/b"), else another prefab; or an art placeholder.
		static object ObjectFor(string s, Type type, GameObject root, string prefab)
		{
			if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject g = root != null ? Child(root, s) : null;
				if (g == null)
					g = Load(s) as GameObject;
				if (g == null)
				{
					Console.Error.WriteLine("Resources: prefab \"" + prefab + "\": no child or prefab \"" + s + "\"");
					return null;
				}
				if (type == typeof(GameObject) || type == typeof(Object))
					return g;
				if (type == typeof(Transform))
					return g.transform;
				return g.GetComponent(type);
			}
			if (type == typeof(Sprite))
				return SpriteFor(s);
			Object loaded = null;
			string key = Normalize(s);
			if (files.ContainsKey(key) || art.ContainsKey(key))
				loaded = Load(s);
			if (loaded != null && type.IsInstanceOfType(loaded))
				return loaded;
			Object o;
			string pkey = type.FullName + "|" + key;
			if (!placeholders.TryGetValue(pkey, out o))
			{
				o = (Object)Activator.CreateInstance(type, true);
				o.name = LastSegment(key);
				placeholders[pkey] = o;
			}
			return o;
		}

		static GameObject Child(GameObject root, string path)
		{
			if (path == "." || path == "")
				return root;
			Transform t = root.transform;
			foreach (string part in path.Split('/'))
			{
				if (part == "." || part == "")
					continue;
				t = t.FindChild(part);
				if (t == null)
					return null;
			}
			return t.gameObject;
		}
	}
}
