using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// The game's texts by numeric id, in the language of Options.language. They are read from
/// Localization.tsv beside the program: one row per id, the id and then one column per language in
/// Options.language order (English first). A cell may hold "singular|plural", and "\n" in a cell is
/// a line break. A language without its own text falls back to English; an unknown id gives an
/// empty string.
/// </summary>
public static class Localization
{
	public const string fileName = "Localization.tsv";

	// Every language's cells, by id.
	private static Dictionary<int, string[]> table;

	// The language the texts are given in; -1 until the table is read.
	private static int language = -1;

	/// <summary>
	/// Reads the table again and takes the language now in Options.language.
	/// </summary>
	public static void Initialize()
	{
		table = Read();
		language = CurrentLanguage();
	}

	public static string GetText(int id, bool plural = false)
	{
		// Texts are asked for as soon as scene objects start, maybe before Initialize, and the
		// language may change without it.
		if (table == null || language != CurrentLanguage())
		{
			Initialize();
		}

		string[] row;
		if (!table.TryGetValue(id, out row))
		{
			return string.Empty;
		}
		string cell = row[language];
		if (string.IsNullOrEmpty(cell))
		{
			cell = row[0];
		}

		// "singular|plural"; a cell without the bar serves both.
		int bar = cell.IndexOf('|');
		if (bar >= 0)
		{
			cell = plural ? cell.Substring(bar + 1) : cell.Substring(0, bar);
		}
		return cell;
	}

	/// <summary>
	/// The text in capitals, the first letter of each word drawn at _size (rich text); with _sp only
	/// the first word's, as titles are written in some languages.
	/// </summary>
	public static string GetCapitalized(int id, int _size, bool _sp)
	{
		string text = GetText(id, false);
		StringBuilder result = new StringBuilder(text.Length * 2);
		bool inTag = false;
		bool wordStart = true;
		bool done = false;

		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			// Rich text tags already in the text are copied as they are.
			if (c == '<')
			{
				inTag = true;
			}
			if (inTag)
			{
				result.Append(c);
				if (c == '>')
				{
					inTag = false;
				}
				continue;
			}

			if (char.IsWhiteSpace(c))
			{
				wordStart = true;
				result.Append(c);
			}
			else if (char.IsLetterOrDigit(c) && wordStart)
			{
				if (!done)
				{
					result.Append("<size=").Append(_size).Append(">").Append(char.ToUpperInvariant(c)).Append("</size>");
					done = _sp;
				}
				else
				{
					result.Append(char.ToUpperInvariant(c));
				}
				wordStart = false;
			}
			else
			{
				result.Append(char.ToUpperInvariant(c));
			}
		}
		return result.ToString();
	}

	/// <summary>
	/// Options.language, or 0 (English) while it is unchosen (-1) or out of range.
	/// </summary>
	private static int CurrentLanguage()
	{
		int l = Options.language;
		if (l < 0 || l >= Options.maxLanguages)
		{
			l = 0;
		}
		return l;
	}

	/// <summary>
	/// Lines starting with '#' and lines without a numeric id are skipped. A missing file gives an
	/// empty table.
	/// </summary>
	private static Dictionary<int, string[]> Read()
	{
		Dictionary<int, string[]> result = new Dictionary<int, string[]>();
		string path = Path.Combine(AppContext.BaseDirectory, fileName);
		if (!File.Exists(path))
		{
			UnityEngine.Debug.LogError("Localization: " + path + " not found");
			return result;
		}

		foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
		{
			if (line.Length == 0 || line[0] == '#')
			{
				continue;
			}
			string[] cells = line.TrimEnd('\r', '\n').Split('\t');
			int id;
			if (!int.TryParse(cells[0], out id))
			{
				continue;
			}
			string[] row = new string[Options.maxLanguages];
			for (int l = 0; l < Options.maxLanguages; l++)
			{
				row[l] = l + 1 < cells.Length ? cells[l + 1].Replace("\\n", "\n") : string.Empty;
			}
			result[id] = row;
		}
		return result;
	}
}
