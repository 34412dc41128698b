/*
 * Reads and writes an INI file by loading all its lines, searching them in memory and, for a
 * write, saving the whole file back. FindKey is the shared scan used by ReadInivalue and
 * WriteInivalue. It finds a key inside a section and also reports where a new line for that
 * section belongs. ReadSection does its own scan. Every call rereads the file, so nothing but the
 * path is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace SolutionManager
{
	/// <summary>
	/// INI 文件读写（托管代码）：[节] 下的 键=值 行，键与节名不区分大小写，以 ; 开头的行是注释。
	/// </summary>
	public class IniFileReadWrite
	{
		private string path;

		public IniFileReadWrite(string iniPath)
		{
			path = iniPath;
		}

		private List<string> ReadLines()
		{
			// A missing file reads as no lines: reads then return nothing, and the first write
			// creates the file.
			return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
		}

		private static bool IsSection(string line, string section)
		{
			string t = line.Trim();
			// Only the text between the outer brackets is compared, trimmed and ignoring case, so
			// "[ Main ]" matches section "main".
			return t.StartsWith("[") && t.EndsWith("]") && string.Compare(t.Substring(1, t.Length - 2).Trim(), section, true) == 0;
		}

		/// <summary>
		/// 键所在的行号，没有时为 -1；end 返回该节最后一个非空行之后的位置，节不存在时为 -1。
		/// </summary>
		private static int FindKey(List<string> lines, string section, string key, out int end)
		{
			end = -1;
			bool inSection = false;
			for (int i = 0; i < lines.Count; i++)
			{
				string t = lines[i].Trim();
				// Any trimmed line starting with [ ends the current section. A later header with
				// the same name re-enters it, so keys in a repeated section are still searched.
				if (t.StartsWith("["))
				{
					inSection = IsSection(t, section);
					if (inSection)
						end = i + 1;
					continue;
				}
				if (!inSection || t.Length == 0 || t.StartsWith(";"))
					continue;
				// end moves past every key line, but not past blank or comment lines, so an insert
				// lands right after the section's last entry. For example, "[A]","x=1","","[B]"
				// gives end 2 for section A.
				end = i + 1;
				int eq = t.IndexOf('=');
				// eq > 0 skips lines with no = or starting with =. A null key matches nothing and
				// only yields end.
				if (key != null && eq > 0 && string.Compare(t.Substring(0, eq).Trim(), key, true) == 0)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// 把一节中的所有键名加入 keys。
		/// </summary>
		public void ReadSection(string section, StringCollection keys)
		{
			bool inSection = false;
			foreach (string line in ReadLines())
			{
				string t = line.Trim();
				if (t.StartsWith("["))
					inSection = IsSection(t, section);
				else if (inSection && t.IndexOf('=') > 0 && !t.StartsWith(";"))
					keys.Add(t.Substring(0, t.IndexOf('=')).Trim());
			}
		}

		/// <summary>
		/// 读取一个值，节或键不存在时返回空串。
		/// </summary>
		public string ReadInivalue(string section, string key)
		{
			List<string> lines = ReadLines();
			int end;
			int i = FindKey(lines, section, key, out end);
			if (i < 0)
				return string.Empty;
			string t = lines[i].Trim();
			// Everything after the first = is the value, so a value may itself contain =.
			return t.Substring(t.IndexOf('=') + 1).Trim();
		}

		/// <summary>
		/// 写入一个值：键存在时替换，否则加到该节末尾，节不存在时在文件末尾新建。
		/// </summary>
		public void WriteInivalue(string section, string key, string value)
		{
			List<string> lines = ReadLines();
			int end;
			int i = FindKey(lines, section, key, out end);
			string line = key + "=" + value;
			if (i >= 0)
				lines[i] = line;
			else if (end >= 0)
				lines.Insert(end, line);
			else
			{
				lines.Add("[" + section + "]");
				lines.Add(line);
			}
			// Saves as UTF-8 without a BOM. Reading with Encoding.UTF8 accepts the file either
			// with or without a BOM.
			File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
		}
	}
}
