// Stands in for Fa.faConvert ("Unity Farsi"): Persian text for a left-to-right text renderer. Written from its callers:
// letters are joined into their contextual presentation forms (isolated, final, initial, medial), then each line is reversed,
// runs of digits and Latin text keeping their own order.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System.Collections
{
	public static class Fa
	{
		// Letters U+0621..U+064A: how many presentation forms each has, in order from U+FE80 (0: none).
		const string FormCounts = "122224242444442222444444440000004444444224";
		// Persian letters outside that range, with their isolated form in Presentation Forms-A.
		static readonly int[,] Persian = { { 0x067E, 0xFB56, 4 }, { 0x0686, 0xFB7A, 4 }, { 0x0698, 0xFB8A, 2 }, { 0x06A9, 0xFB8E, 4 }, { 0x06AF, 0xFB92, 4 }, { 0x06CC, 0xFBFC, 4 } };
		// Alef forms that make a lam-alef ligature, in the order of their isolated ligatures from U+FEF5.
		const string Alefs = "\u0622\u0623\u0625\u0627";
		const string Mirrored = "()[]{}<>«»";

		static readonly Dictionary<char, (int iso, int forms)> letters = Build();

		static Dictionary<char, (int, int)> Build()
		{
			var d = new Dictionary<char, (int, int)>();
			int at = 0xFE80;
			for (int i = 0; i < FormCounts.Length; i++)
			{
				int n = FormCounts[i] - '0';
				if (n > 0) d[(char)(0x0621 + i)] = (at, n);
				at += n;
			}
			for (int i = 0; i < Persian.GetLength(0); i++)
				d[(char)Persian[i, 0]] = (Persian[i, 1], Persian[i, 2]);
			return d;
		}

		public static string faConvert(this string s)
		{
			return string.Join("\n", s.Split('\n').Select(Line));
		}

		static string Line(string s)
		{
			if (!s.Any(Rtl)) return s;
			var o = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (!letters.TryGetValue(c, out var f)) { o.Append(c); continue; }
				int p = Neighbour(s, i, -1), n = Neighbour(s, i, 1);
				bool before = p >= 0 && letters.TryGetValue(s[p], out var pf) && pf.forms == 4;
				int alef = c == '\u0644' && n >= 0 ? Alefs.IndexOf(s[n]) : -1;
				if (alef >= 0)
				{
					o.Append((char)(0xFEF5 + 2 * alef + (before ? 1 : 0)));
					i = n;
					continue;
				}
				bool after = f.forms == 4 && n >= 0 && letters.ContainsKey(s[n]);
				// 0 isolated, 1 final, 2 initial, 3 medial.
				int form = f.forms == 1 ? 0 : (before ? 1 : 0) + (after ? 2 : 0);
				o.Append((char)(f.iso + form));
			}
			char[] a = o.ToString().ToCharArray();
			Array.Reverse(a);
			for (int i = 0; i < a.Length; i++)
			{
				if (!Ltr(a[i]))
				{
					int m = Mirrored.IndexOf(a[i]);
					if (m >= 0) a[i] = Mirrored[m ^ 1];
					continue;
				}
				int end = i;
				for (int k = i; k < a.Length && !Rtl(a[k]); k++)
					if (Ltr(a[k])) end = k;
				Array.Reverse(a, i, end - i + 1);
				i = end;
			}
			return new string(a);
		}

		// The nearest character before (step -1) or after (step 1) index i, skipping vowel marks; -1 if none.
		static int Neighbour(string s, int i, int step)
		{
			int j = i + step;
			while (j >= 0 && j < s.Length && ((s[j] >= '\u064B' && s[j] <= '\u0652') || s[j] == '\u0670')) j += step;
			return j >= 0 && j < s.Length ? j : -1;
		}

		static bool Ltr(char c)
		{
			return c < '\u0590' ? char.IsLetterOrDigit(c) : (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9');
		}

		static bool Rtl(char c)
		{
			return c >= '\u0590' && !Ltr(c) && !char.IsWhiteSpace(c) && c != '\u200C';
		}
	}
}
