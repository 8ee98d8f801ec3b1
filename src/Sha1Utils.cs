/*
 * Turns an encoded string back into readable text by shifting each character within a fixed
 * 88-entry alphabet. The shift direction and size depend on the character's position in the
 * string. The alphabet is built lazily on the first call to decode, and it is filled only once.
 */
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class Sha1Utils
{
    static List<int> syms = new List<int>()
    {
        33, // !
        35, // #
        36, // $
        37, // %
        40, // (
        41, // )
        42, // *
        43, // +
        44, // ,
        45, // -
        47, // /
        58, // :
        59, // ;
        61, // =
        62, // >
        63, // ?
        64, // @
        91, // [
        93, // ]
        94, // ^
        95, // _
        96, // `
        123, // {
        124, // |
        125, // }
        126, // ~
    };
    /// <summary>
    /// The alphabet is filled in order by initChars and never cleared. Its positions are the shift
    /// space for decodeChar.
    /// </summary>
    static List<int> chars = new List<int>();
    const int CHAR_LENGTH = 88;

    static void initChars()
    {
        if (chars.Count >= CHAR_LENGTH)
        {
            return;
        }

        int j = 0;
        // Each symbol is added at position i. After '/' the ten digits are added, after '@' the 26
        // capitals, and after '`' the 26 lowercase letters, with i jumped past each run. The
        // result is 26 symbols plus 62 runs, exactly 88 entries with all of syms used. The
        // chars[i] lookup relies on the list starting empty.
        for (int i = 0; i < CHAR_LENGTH; i++)
        {
            chars.Add(syms[j++]);
            if (chars[i] == 47) // /
            {
                int k = 48;
                int k1;
                for (k1 = i + 1; k1 <= i + 10; k1++)
                {
                    chars.Add(k++);
                }
                i = k1 - 1;
            }
            else if (chars[i] == 64) // @
            {
                int k = 65;
                int k1;
                for (k1 = i + 1; k1 <= i + 26; k1++)
                {
                    chars.Add(k++);
                }
                i = k1 - 1;
            }
            else if (chars[i] == 96) // `
            {
                int k = 97;
                int k1;
                for (k1 = i + 1; k1 <= i + 26; k1++)
                {
                    chars.Add(k++);
                }
                i = k1 - 1;
            }
            else
            {
            }
        }
    }

    static char decodeChar(int c, int index)
    {
        // Even positions shift forward and odd positions shift back by (index + 7) * 3. Example:
        // index 0 moves +21, while index 1 moves -24, so alphabet position 10 becomes -14 and
        // wraps to 74.
        int MULTIPLIER = (index + 7) * 3;
        int offset = index % 2 == 0 ? 1 : -1;

        // A character outside the alphabet gives -1 here, which is still shifted and wrapped, so
        // it comes out as some alphabet entry rather than unchanged.
        int targetChar = chars.IndexOf(c);
        int sourceIndex = targetChar + offset * MULTIPLIER;

        // The loops subtract or add 88 repeatedly, so shifts larger than the alphabet at long
        // string positions still land in range.
        while (sourceIndex < 0)
        {
            sourceIndex += CHAR_LENGTH;
        }
        while (sourceIndex >= CHAR_LENGTH)
        {
            sourceIndex -= CHAR_LENGTH;
        }

        return (char)chars[sourceIndex];
    }

    public static string decode(string enc)
    {
        // initChars must run before decodeChar, because an empty alphabet would make the index
        // lookup fail.
        initChars();

        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < enc.Length; i++)
        {
            builder.Append(decodeChar(enc[i], i).ToString());
        }
        string str = builder.ToString();
        return str;
    }
}
