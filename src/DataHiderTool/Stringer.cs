/*
 * Thin wrappers that convert numeric strings to int or float and back, and that add a number to a
 * string holding one.
 */
using System;
using UnityEngine;

namespace DataHiderTool
{
	public class Stringer {

		public static int StringToInt (string value)
		{
			// Parse throws on text that is not a number or is out of range, while the Try variants
			// return false instead.
			int _var = System.Int32.Parse (value);

			return _var;
		}

		public static bool TryStringToInt (string value, out int _var) 
		{
			if (!Int32.TryParse (value, out _var)) 
			{
				return false;
			}

			return true;	
		}

		public static float StringToFloat (string value)
		{
			float _var = System.Single.Parse (value);

			return _var;
		}

		public static bool TryStringToFloat (string value, out float _var) 
		{
			if (!Single.TryParse (value, out _var)) 
			{
				return false;
			}

			return true;	
		}

		public static void AddToIntString (ref string str, int value)
		{
			int _var = System.Int32.Parse (str);
			_var += value;
			str = _var.ToString ();
		}

		public static void AddToFloatString (ref string str, float value)
		{
			// Parse and ToString use the current culture, so the decimal separator follows it.
			float _var = System.Single.Parse (str);
			_var += value;
			str = _var.ToString ();
		}
	}
}
