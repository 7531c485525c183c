/*
 * Keeps a static table from string keys to offsets, so a number can be stored shifted by that
 * offset and read back by subtracting it. The Hide methods add the offset to the caller's variable
 * in place. The first call for a key records the offset, and later calls for the same key reuse
 * the recorded one. GetIntTrueValue and GetFloatTrueValue undo the shift. The Reset methods set
 * the variable to the bare offset, which then reads back as zero. Int and float keys live in
 * separate tables, so the same key can be used in both.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DataHiderTool
{
    public class DataHider
    {
        /// <summary>
        /// Default offsets for the overloads that take no hiderValue. Changing them affects only
        /// keys registered afterwards, because registered keys keep their stored offset.
        /// </summary>
        public static int integerGlobalHiderValue = 58781;
        public static float floatGlobalHiderValue = 5621.2F;

        /// <summary>
        /// These are static, so every caller shares one table per type, and no code here ever
        /// removes an entry.
        /// </summary>
        private static Dictionary<string, int> integerHideValue    = new Dictionary<string, int>   ();
        private static Dictionary<string, float> floatHideValue    = new Dictionary<string, float> ();

        public static void HideIntegerVariable(string key, int hiderValue, ref int variable)
        {
            if (!integerHideValue.ContainsKey(key))
            {
                integerHideValue.Add(key, hiderValue);
                variable += hiderValue;
            } 
            
            else
            {
                // The key is already known, so the stored offset is used and any hiderValue passed
                // in is ignored. Each call shifts the variable again by that same amount.
                int intHiderValue;
                integerHideValue.TryGetValue(key, out intHiderValue);

                variable += intHiderValue;
            }
        }

		public static void HideIntegerVariable(string key, ref int variable)
        {
            if (!integerHideValue.ContainsKey(key))
            {
                integerHideValue.Add(key, integerGlobalHiderValue);
                variable += integerGlobalHiderValue;
            } 
            
            else
            {
                int intHiderValue;
                integerHideValue.TryGetValue(key, out intHiderValue);

                variable += intHiderValue;
            }
        }

        public static void HideFloatVariable(string key, float hiderValue, ref float variable)
        {
            if (!floatHideValue.ContainsKey(key))
            {
                floatHideValue.Add(key, hiderValue);
                variable += hiderValue;
            }
             
            else
            {
                float flHiderValue;
                floatHideValue.TryGetValue(key, out flHiderValue);

                variable += flHiderValue;
            }
        }

		public static void HideFloatVariable(string key, ref float variable)
        {
            if (!floatHideValue.ContainsKey(key))
            {
                floatHideValue.Add(key, floatGlobalHiderValue);
                variable += floatGlobalHiderValue;
            }
             
            else
            {
                float flHiderValue;
                floatHideValue.TryGetValue(key, out flHiderValue);

                variable += flHiderValue;
            }
        }

		public static int GetIntTrueValue(string key, ref int variable)
        {
            int intHiderValue = 0;

            if (integerHideValue.ContainsKey(key))
            {
                integerHideValue.TryGetValue(key, out intHiderValue);

                // Example: a variable of 100 hidden with 58781 holds 58881, and 58881 - 58781
                // returns 100.
                return variable - intHiderValue;
            }

            else
            {
                Debug.LogWarning("Doesn'found any hidden variable (int) with * " + key + " * key");
                // An unknown key yields 0 rather than the variable's current value.
                return 0;
            }
        }

        public static float GetFloatTrueValue (string key, ref float variable)
        {
            float floatHiderValue = 0;

            if (floatHideValue.ContainsKey(key))
            {
                floatHideValue.TryGetValue(key, out floatHiderValue);

                return variable - floatHiderValue;
            }

            else
            {
                Debug.LogWarning("Doesn'found any hidden variable (float) with * " + key + " * key");
                return 0;
            }
        }

		public static bool ResetIntVariable(string key, ref int variable)
        {
            int intHiderValue;
            if (!integerHideValue.TryGetValue(key, out intHiderValue))
            {
                return false;
            }

            // The variable becomes the offset itself, so GetIntTrueValue then returns 0.
            variable = intHiderValue;

            return true;
        }

		public static bool ResetFloatVariable(string key, ref float variable)
        {
            float floatHiderValue;
            if (!floatHideValue.TryGetValue(key, out floatHiderValue))
            {
                return false;
            }

            variable = floatHiderValue;

            return true;
        }
    }
}
