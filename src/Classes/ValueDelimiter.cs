/*
 * Pairs a delimiter string with the text that ToString shows for it, and turns that text back into
 * the delimiter inside a value. The static instances cover semicolon, comma, dot, space and line
 * break; only the last two use localized text instead of the raw character.
 */
using System;
using System.Collections.Generic;

namespace ObroVik.AddIns.xlMergeCellsWizard.Classes {
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ValueDelimiter {
        public static readonly ValueDelimiter DelimiterSemicolon = new ValueDelimiter(";", ";");
        public static readonly ValueDelimiter DelimiterComma = new ValueDelimiter(",", ",");
        public static readonly ValueDelimiter DelimiterDot = new ValueDelimiter(".", ".");
        public static readonly ValueDelimiter DelimiterSpace = new ValueDelimiter(" ",
                                                                ObroVik.AddIns.Templates.Localization.ui.SymbolSpace);

        public static readonly ValueDelimiter DelimiterLineBreak = new ValueDelimiter("\n",
                                                                ObroVik.AddIns.Templates.Localization.ui.SymbolNewLine);

        public string Text { get; set; }
        public string Delimiter { get; private set; }

        public ValueDelimiter(string delimiter, string text) {
            Delimiter = delimiter;
            Text = text;
        }

        /// <summary>
        /// Returns Text, so converting the object to a string gives the shown text rather than the
        /// raw delimiter.
        /// </summary>
        public override string ToString() {
            return Text;
        }

        public string ReplaceTextWithDelimiter(string value) {
            // When the two are equal, as for semicolon, comma and dot, nothing would change, so
            // the input is returned as is, even if null.
            if (Text == Delimiter) {
                return value;
            }
            string result = value;
            int index = -1;
            string text = ToString();
            // Each pass searches again from the start, ignoring case, and replaces the first
            // match; the loop ends once no match remains. For example, with Text "NL" and
            // Delimiter "\n", "a nl b NL c" becomes "a \n b \n c".
            do {
                index = result.IndexOf(text, StringComparison.OrdinalIgnoreCase);
                if (index >= 0) {
                    result = result.Remove(index, text.Length);
                    result = result.Insert(index, Delimiter);
                }
            } while (index >= 0);
            return result;
        }
    }
}
