// Stand-in for the Unity engine (not the engine): PlayerPrefs kept in a plain text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	// File format: one key a line, "key<TAB>type<TAB>value", type i, f or s.
	// Path: environment variable PLAYERPREFS, else "PlayerPrefs.txt" in the working folder.
	// Set values stay in memory until Save (or the end of the program) writes the file.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedPath;

		// As Unity does on quit, what was set is written when the program ends.
		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (values != null) Write(); }; }

		static string CurrentPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYERPREFS");
				return string.IsNullOrEmpty(p) ? "PlayerPrefs.txt" : p;
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				string path = CurrentPath;
				if (values == null || path != loadedPath)
					Load(path);
				return values;
			}
		}

		static void Load(string path)
		{
			values = new Dictionary<string, object>();
			loadedPath = path;
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length < 3)
					continue;
				string key = Unescape(parts[0]);
				string v = parts[2];
				if (parts[1] == "i")
				{
					int i;
					if (int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i;
				}
				else if (parts[1] == "f")
				{
					float f;
					if (float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) values[key] = f;
				}
				else
					values[key] = Unescape(v);
			}
		}

		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type, text;
				if (kv.Value is int) { type = "i"; text = ((int)kv.Value).ToString(CultureInfo.InvariantCulture); }
				else if (kv.Value is float) { type = "f"; text = ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture); }
				else { type = "s"; text = Escape((string)kv.Value); }
				sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(text).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(loadedPath));
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllText(loadedPath, sb.ToString());
		}

		// Tabs, newlines and backslashes in keys and strings are written escaped.
		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0)
				return s;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}

		public static float GetFloat(string key)
		{
			object v;
			if (Values.TryGetValue(key, out v) && v is float)
				return (float)v;
			return 0f;
		}

		public static int GetInt(string key)
		{
			object v;
			if (Values.TryGetValue(key, out v) && v is int)
				return (int)v;
			return 0;
		}

		public static string GetString(string key)
		{
			object v;
			if (Values.TryGetValue(key, out v) && v is string)
				return (string)v;
			return "";
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static void Save()
		{
			if (Values != null)
				Write();
		}
	}
}
