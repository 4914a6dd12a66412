// Stand-in for the ArabicSupport Unity plug-in's ArabicFixer, written here from its callers
// (they only use ArabicFixer.Fix). It shapes Arabic letters into their presentation forms
// (Unicode Arabic Presentation Forms-B, plus Forms-A for a few Persian letters), forms the
// lam-alef ligatures, and reverses each line so a left-to-right text mesh shows it right to left.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// letter, isolated, final, initial, medial (0 = no such form: the letter joins only to the right).
		static readonly int[,] FormTable = {
			{ 0x0621, 0xFE80, 0, 0, 0 },                // hamza (joins to nothing)
			{ 0x0622, 0xFE81, 0xFE82, 0, 0 },           // alef with madda above
			{ 0x0623, 0xFE83, 0xFE84, 0, 0 },           // alef with hamza above
			{ 0x0624, 0xFE85, 0xFE86, 0, 0 },           // waw with hamza above
			{ 0x0625, 0xFE87, 0xFE88, 0, 0 },           // alef with hamza below
			{ 0x0626, 0xFE89, 0xFE8A, 0xFE8B, 0xFE8C }, // yeh with hamza above
			{ 0x0627, 0xFE8D, 0xFE8E, 0, 0 },           // alef
			{ 0x0628, 0xFE8F, 0xFE90, 0xFE91, 0xFE92 }, // beh
			{ 0x0629, 0xFE93, 0xFE94, 0, 0 },           // teh marbuta
			{ 0x062A, 0xFE95, 0xFE96, 0xFE97, 0xFE98 }, // teh
			{ 0x062B, 0xFE99, 0xFE9A, 0xFE9B, 0xFE9C }, // theh
			{ 0x062C, 0xFE9D, 0xFE9E, 0xFE9F, 0xFEA0 }, // jeem
			{ 0x062D, 0xFEA1, 0xFEA2, 0xFEA3, 0xFEA4 }, // hah
			{ 0x062E, 0xFEA5, 0xFEA6, 0xFEA7, 0xFEA8 }, // khah
			{ 0x062F, 0xFEA9, 0xFEAA, 0, 0 },           // dal
			{ 0x0630, 0xFEAB, 0xFEAC, 0, 0 },           // thal
			{ 0x0631, 0xFEAD, 0xFEAE, 0, 0 },           // reh
			{ 0x0632, 0xFEAF, 0xFEB0, 0, 0 },           // zain
			{ 0x0633, 0xFEB1, 0xFEB2, 0xFEB3, 0xFEB4 }, // seen
			{ 0x0634, 0xFEB5, 0xFEB6, 0xFEB7, 0xFEB8 }, // sheen
			{ 0x0635, 0xFEB9, 0xFEBA, 0xFEBB, 0xFEBC }, // sad
			{ 0x0636, 0xFEBD, 0xFEBE, 0xFEBF, 0xFEC0 }, // dad
			{ 0x0637, 0xFEC1, 0xFEC2, 0xFEC3, 0xFEC4 }, // tah
			{ 0x0638, 0xFEC5, 0xFEC6, 0xFEC7, 0xFEC8 }, // zah
			{ 0x0639, 0xFEC9, 0xFECA, 0xFECB, 0xFECC }, // ain
			{ 0x063A, 0xFECD, 0xFECE, 0xFECF, 0xFED0 }, // ghain
			{ 0x0641, 0xFED1, 0xFED2, 0xFED3, 0xFED4 }, // feh
			{ 0x0642, 0xFED5, 0xFED6, 0xFED7, 0xFED8 }, // qaf
			{ 0x0643, 0xFED9, 0xFEDA, 0xFEDB, 0xFEDC }, // kaf
			{ 0x0644, 0xFEDD, 0xFEDE, 0xFEDF, 0xFEE0 }, // lam
			{ 0x0645, 0xFEE1, 0xFEE2, 0xFEE3, 0xFEE4 }, // meem
			{ 0x0646, 0xFEE5, 0xFEE6, 0xFEE7, 0xFEE8 }, // noon
			{ 0x0647, 0xFEE9, 0xFEEA, 0xFEEB, 0xFEEC }, // heh
			{ 0x0648, 0xFEED, 0xFEEE, 0, 0 },           // waw
			{ 0x0649, 0xFEEF, 0xFEF0, 0, 0 },           // alef maksura
			{ 0x064A, 0xFEF1, 0xFEF2, 0xFEF3, 0xFEF4 }, // yeh
			{ 0x067E, 0xFB56, 0xFB57, 0xFB58, 0xFB59 }, // peh
			{ 0x0686, 0xFB7A, 0xFB7B, 0xFB7C, 0xFB7D }, // tcheh
			{ 0x0698, 0xFB8A, 0xFB8B, 0, 0 },           // jeh
			{ 0x06A9, 0xFB8E, 0xFB8F, 0xFB90, 0xFB91 }, // keheh
			{ 0x06AF, 0xFB92, 0xFB93, 0xFB94, 0xFB95 }, // gaf
			{ 0x06CC, 0xFBFC, 0xFBFD, 0xFBFE, 0xFBFF }, // farsi yeh
		};
		// alef variant, lam-alef isolated, lam-alef final.
		static readonly int[,] LamAlefTable = {
			{ 0x0622, 0xFEF5, 0xFEF6 }, { 0x0623, 0xFEF7, 0xFEF8 }, { 0x0625, 0xFEF9, 0xFEFA }, { 0x0627, 0xFEFB, 0xFEFC },
		};
		const char Lam = '\u0644', Tatweel = '\u0640';
		static readonly Dictionary<char, char[]> Forms = new Dictionary<char, char[]>();

		static ArabicFixer()
		{
			for (int i = 0; i < FormTable.GetLength(0); i++)
				Forms[(char)FormTable[i, 0]] = new char[] { (char)FormTable[i, 1], (char)FormTable[i, 2], (char)FormTable[i, 3], (char)FormTable[i, 4] };
		}

		public static string Fix(string str)
		{
			if (string.IsNullOrEmpty(str)) return str;
			bool hasArabic = false;
			foreach (char c in str) if (Forms.ContainsKey(c)) { hasArabic = true; break; }
			if (!hasArabic) return str;
			string[] lines = str.Split('\n');
			for (int i = 0; i < lines.Length; i++) {
				string line = lines[i];
				bool cr = line.EndsWith("\r");
				if (cr) line = line.Substring(0, line.Length - 1);
				lines[i] = ToVisual(Shape(line)) + (cr ? "\r" : "");
			}
			return string.Join("\n", lines);
		}

		// Combining marks (tashkeel/harakat etc.) and low surrogates stay with the character before them.
		static bool IsMark(char c)
		{
			UnicodeCategory cat = CharUnicodeInfo.GetUnicodeCategory(c);
			return cat == UnicodeCategory.NonSpacingMark || cat == UnicodeCategory.EnclosingMark || char.IsLowSurrogate(c);
		}

		static bool IsArabic(char c)
		{
			return (c >= '\u0600' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
		}

		static bool JoinsLeft(char c) { char[] f; return c == Tatweel || (Forms.TryGetValue(c, out f) && f[2] != 0); }
		static bool JoinsRight(char c) { char[] f; return c == Tatweel || (Forms.TryGetValue(c, out f) && f[1] != 0); }

		static int LamAlef(char alef, bool final)
		{
			for (int i = 0; i < LamAlefTable.GetLength(0); i++)
				if (LamAlefTable[i, 0] == alef) return LamAlefTable[i, final ? 2 : 1];
			return 0;
		}

		// Replaces letters by their contextual presentation forms (logical order is kept).
		static string Shape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				char[] f;
				if (!Forms.TryGetValue(c, out f)) { sb.Append(c); continue; }
				int p = i - 1, n = i + 1;
				while (p >= 0 && IsMark(s[p])) p--;
				while (n < s.Length && IsMark(s[n])) n++;
				bool prev = p >= 0 && JoinsLeft(s[p]) && f[1] != 0;
				if (c == Lam && n < s.Length && LamAlef(s[n], false) != 0) {
					sb.Append((char)LamAlef(s[n], prev));
					sb.Append(s, i + 1, n - i - 1); // marks on the lam
					i = n; // the alef is consumed; its own marks follow naturally
					continue;
				}
				bool next = n < s.Length && JoinsRight(s[n]) && f[2] != 0;
				sb.Append(prev ? (next ? f[3] : f[1]) : (next ? f[2] : f[0]));
			}
			return sb.ToString();
		}

		// Reverses s cluster by cluster (a base character keeps its following marks after it).
		static string ReverseClusters(string s)
		{
			var sb = new StringBuilder(s.Length);
			int end = s.Length;
			while (end > 0) {
				int start = end - 1;
				while (start > 0 && IsMark(s[start])) start--;
				sb.Append(s, start, end - start);
				end = start;
			}
			return sb.ToString();
		}

		static bool IsLtr(char c) { return char.IsDigit(c) || (char.IsLetter(c) && !IsArabic(c)); }

		static char Mirror(char c)
		{
			const string pairs = "()[]{}<>";
			int k = pairs.IndexOf(c);
			return k < 0 ? c : pairs[k ^ 1];
		}

		// Turns a right-to-left line into left-to-right visual order. Runs of Latin letters and digits
		// (with the spaces/punctuation between them) are put back in their own order; brackets outside
		// such runs are mirrored.
		static string ToVisual(string line)
		{
			string r = ReverseClusters(line);
			var sb = new StringBuilder(r.Length);
			int i = 0;
			while (i < r.Length) {
				if (!IsLtr(r[i])) { sb.Append(Mirror(r[i])); i++; continue; }
				int last = i;
				for (int j = i + 1; j < r.Length && !(IsArabic(r[j]) && !IsLtr(r[j])); j++)
					if (IsLtr(r[j])) last = j;
				while (last + 1 < r.Length && IsMark(r[last + 1])) last++;
				sb.Append(ReverseClusters(r.Substring(i, last - i + 1)));
				i = last + 1;
			}
			return sb.ToString();
		}
	}
}
