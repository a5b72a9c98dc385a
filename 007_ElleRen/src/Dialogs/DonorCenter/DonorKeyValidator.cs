/*
 * Accepts a key of at least 25 characters by mapping each character to a number and computing 25
 * expected values, most of them derived from other positions of the same key. It then counts exact
 * matches position by position. The key passes only with at least 10 matches overall and at least
 * 3 in each consecutive group of five. Characters after the 25th are converted but never compared.
 * GetSum folds a range of positions into one expected value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.DonorCenter
{
    public class DonorKeyValidator
    {
        public bool Validate(string keyString)
        {
            // Null and dashed keys fail at once, so callers must strip dashes first.
            if (keyString == null || keyString.Contains("-")) return false;

            keyString = keyString.Trim();
            // Trimming happens after the dash check. Keys longer than 25 are allowed, since only
            // indices 0 to 24 are read.
            if (keyString.Length < 25) return false;

            // code -> digit translation
            List<int> key = new List<int>();
            for (int i = 0; i < keyString.Length; i++)
            {
                // Subtracting 65 maps 'A' to 0 and 'Z' to 25. Digits and other characters below
                // 'A' give negative values, for example '0' gives -17.
                key.Add(Char.ConvertToUtf32(keyString, i) - 65);
            }

            // validation
            int[] generatedKey = new int[25];

            // The first two expected values are fixed and do not depend on the key.
            generatedKey[00] = 3;
            generatedKey[01] = 13;
            // Each expected value takes Math.Abs before % 26, so it lies in 0..25. For example,
            // key[1]=13 and key[4]=2 give |13-2-3|=8.
            generatedKey[02] = Math.Abs(key[01] - key[04] - 03) % 26;
            generatedKey[03] = Math.Abs((key[00] - key[01]) * key[07] + 19) % 26;
            generatedKey[04] = Math.Abs(key[19] + key[21] * 5 + key[08] + 12) % 26;
            generatedKey[05] = Math.Abs(key[00] * 8 + key[16] * 2 - 8) % 26;
            generatedKey[06] = Math.Abs(key[14] - key[16] * 2 + key[19] * 3 - key[22] * 4 + key[23] * 5 - 21) % 26;
            generatedKey[07] = Math.Abs(key[02] + key[19] * 7 - key[21] * 2 + key[08] * 9 + 3) % 26;
            generatedKey[08] = Math.Abs(key[03] * 2 - key[08] * 4 * key[01] + 18) % 26;
            generatedKey[09] = Math.Abs(key[05] + key[06] * 3 - key[00] - key[03] * 2 + key[19] + 14) % 26;
            generatedKey[10] = Math.Abs(key[01] * 2 - key[03] * 4 + key[05] * 6) % 26;
            generatedKey[11] = Math.Abs(key[10] * key[22] * 6 - key[2] * 11 + 8) % 26;
            generatedKey[12] = Math.Abs(key[02] * 2 + key[04] * 3 - key[19] * 7 + 12) % 26;
            generatedKey[13] = Math.Abs(key[11] * key[12] + key[14] * key[16] + 22) % 26;
            generatedKey[14] = Math.Abs(key[15] * 8 - key[17] * 2) % 26;
            generatedKey[15] = Math.Abs(Math.Abs(key[13] - key[16]) * key[13] - key[19] + 1) % 26;
            generatedKey[16] = Math.Abs(key[01] * key[12] * key[23] + 22) % 26;
            generatedKey[17] = Math.Abs(key[16] + key[19] - key[00] - key[04] + 9) % 26;
            generatedKey[18] = Math.Abs(key[02] + key[04] + key[07] + key[09] + key[11] + key[13] + key[14] + 16) % 26;
            generatedKey[19] = Math.Abs(key[1] - key[10] * key[5] + 3) % 26;
            generatedKey[20] = GetSum(key, 10, 19);
            // Taking % 20 and then Math.Abs gives indices 0..19 even for negative key values, so
            // the lookups below stay inside the key.
            int a = Math.Abs(key[0] % 20);
            int b = Math.Abs(key[2] % 20);
            int c = Math.Abs(key[4] % 20);
            int d = Math.Abs(key[08] % 20);
            int e = Math.Abs(key[15] % 20);
            generatedKey[21] = Math.Abs(key[a] + key[b] * 2 - key[c] * 4 + key[d] * key[e] + 10) % 26;
            generatedKey[22] = Math.Abs(key[17] * 4 + key[07] * 3 - key[15] * 8 + 6) % 26;
            generatedKey[23] = Math.Abs(key[09] * 3 - key[22] * key[19] + key[20] + 15) % 26;
            generatedKey[24] = GetSum(key, 0, 9);

            int correctDigits = 0;
            for (int i = 0; i < 25; i++)
            {
                if (key[i] == generatedKey[i]) correctDigits++;
            }

            if (correctDigits < 10) return false;

            // The rows are positions 0–4, 5–9, 10–14, 15–19 and 20–24. Any row with fewer than 3
            // matches rejects the key.
            for (int row = 0; row < 5; row++)
			{
			    correctDigits = 0;
                for (int i = row * 5; i < 5 + row * 5; i++)
                {
                    if (key[i] == generatedKey[i]) correctDigits++;
                }

                if (correctDigits < 3) return false;
			}

            return true;
        }

        /// <summary>
        /// The loop runs from "from" up to but not including "to", so GetSum(key, 10, 19) reads
        /// positions 10–18. Using i % 3 picks the step: add and then double, subtract three times,
        /// or add twice. For example, values 1, 2, 3 at positions 0–2 give (0+1)*2=2, then 2-6=-4,
        /// then -4+6=2.
        /// </summary>
        private int GetSum(List<int> key, int from, int to)
        {
            int result = 0;
            for (int i = from; i < to; i++)
            {
                if (i % 3 == 0)
                {
                    result = (result + key[i]) * 2;
                } 
                else if (i % 3 == 1)
                {
                    result -= key[i] * 3;
                }
                else
                {
                    result += key[i] * 2;
                }
            }

            // Math.Abs before % 26 keeps the result in 0..25, the same range as a letter from 'A'
            // to 'Z'.
            return Math.Abs(result) % 26;
        }
    }
}
