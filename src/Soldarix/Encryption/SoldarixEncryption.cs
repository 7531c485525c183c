/*
 * Turns a non-negative int into a letter string and back by replacing each decimal digit with a
 * fixed three-letter code. Encrypt writes one random filler letter first, then for each digit its
 * code followed by randCharCount filler letters, with the count capped at 9. Decrypt drops the
 * first letter, cuts the rest into chunks of 3 + randCharCount, maps each chunk's first three
 * letters back through FindNumber, and concatenates the digits. Working values live in static
 * fields shared by every call. Decrypt must be given the same filler count Encrypt used after its
 * cap.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Soldarix.Encryption
{
    public class SoldarixEncryption : MonoBehaviour {

        /// <summary>
        /// Filler letters. Decrypt finds codes by position only, so filler that looks like part of
        /// a code does no harm.
        /// </summary>
        static string[] aChar = { "c", "d", "e", "i", "j", "l", "q", "r", "u", "y" };
        static string strNum = string.Empty;
        static string encryptedNum = string.Empty;
        static string readChar = string.Empty;

        /// <summary>
        /// Each digit's code. FindNumber uses the same constants in reverse, so changing one keeps
        /// both directions in step, as long as all ten stay distinct.
        /// </summary>
        const string num0 = "ijq";
        const string num1 = "qru";
        const string num2 = "dei";
        const string num3 = "cil";
        const string num4 = "jru";
        const string num5 = "cqr";
        const string num6 = "ruy";
        const string num7 = "ilq";
        const string num8 = "jie";
        const string num9 = "dul";

        static string readNum = string.Empty;
        static string decryptedNum = string.Empty;

        static Dictionary<string, int> ep;
        static Dictionary<string, int> eq;

        public static string Encrypt(int _num, int randCharCount)
        {
            encryptedNum = string.Empty;

            strNum = _num.ToString();

            // The leading filler letter, which the first step of Decrypt removes again.
            encryptedNum += GetRandomChar();

            while (strNum.Length > 0)
            {
                readChar = strNum.Substring(0, 1);

                strNum = strNum.Remove(0, 1);

                encryptedNum += FindSecretWord(readChar);

                if (randCharCount > 0)
                {
                    if(randCharCount > 9)
                    {
                        randCharCount = 9;
                    }
                    for (int i = 0; i < randCharCount; i++)
                    {
                        encryptedNum += GetRandomChar();
                    }
                }
            }
            // Example: a two-digit number with randCharCount 2 gives 1 + 2 × (3 + 2) = 11 letters.
            return encryptedNum;
        }

        public static string Decrypt(string str, int randCharCount)
        {
            decryptedNum = string.Empty;
            str = str.Remove(0, 1);

            // A remainder shorter than one chunk is ignored, and an input of a single letter
            // returns an empty string.
            while (str.Length >= randCharCount + 3)
            {
                readNum = str.Substring(0, randCharCount + 3);

                str = str.Remove(0, randCharCount + 3);               

                // Only the code part of the chunk is looked up; the filler after it is discarded
                // unread.
                readNum = FindNumber(readNum.Substring(0, 3));

                if (readNum != "Error")
                {
                    decryptedNum += readNum;
                }

                else
                {
                    // Any unknown code makes the whole result "0", discarding the digits already
                    // read.
                    return "0";
                }
            }
            return decryptedNum;
        }

        static string GetRandomChar()
        {
            int index = Random.Range(0, 9);

            string str = string.Empty;

            str = aChar[index];

            return str;
        }

        static string FindSecretWord(string _num)
        {
            string str = string.Empty;

            switch (_num)
            {
                case "0":
                    str = num0;
                    break;

                case "1":
                    str = num1;
                    break;

                case "2":
                    str = num2;
                    break;

                case "3":
                    str = num3;
                    break;

                case "4":
                    str = num4;
                    break;

                case "5":
                    str = num5;
                    break;

                case "6":
                    str = num6;
                    break;

                case "7":
                    str = num7;
                    break;

                case "8":
                    str = num8;
                    break;

                case "9":
                    str = num9;
                    break;

                // A character that is not a digit, such as a minus sign, is written as the text
                // Error.
                default:
                    str = "Error";
                    break;
            }
            return str;
        }

        static string FindNumber(string str)
        {
            string num = string.Empty;

            switch (str)
            {
                case num0:
                    num = "0";
                    break;

                case num1:
                    num = "1";
                    break;

                case num2:
                    num = "2";
                    break;

                case num3:
                    num = "3";
                    break;

                case num4:
                    num = "4";
                    break;

                case num5:
                    num = "5";
                    break;

                case num6:
                    num = "6";
                    break;

                case num7:
                    num = "7";
                    break;

                case num8:
                    num = "8";
                    break;

                case num9:
                    num = "9";
                    break;

                default:
                    num = "Error";
                    break;
            }
            return num;
        }
    }
}
