/*
 * Builds random strings of a requested length from upper-case letters, lower-case letters and
 * digits, drawing with UnityEngine.Random. Each public method picks a character class for each
 * position, then gets a character through get. That draw is made with replacement or, when
 * duplicates are off, by popping the character out of a per-call copy of the class. An empty class
 * yields char.MinValue, and the position is drawn again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace utillity
{
	public class Random
	{
		private static string gUppers = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		private static string gSmalls = "abcdefghijklmnopqrstuvwxyz";
		private static string gNumber = "0123456789";
	
		/// <summary>
		/// Each position is about 40% upper case (_rd 601-999), 30% lower case (301-600) and 30%
		/// digits (0-300). With _duplicate false each character appears at most once, so _digit
		/// must not exceed the 62 available, or the loop keeps redrawing.
		/// </summary>
		public static string getAllInclusion(int _digit, bool _duplicate){
			string _result = string.Empty;
		
			string _uppers = null;
			string _smalls = null;
			string _numbers = null;
			
			if (!_duplicate) {
				_uppers = string.Copy(gUppers);
				_smalls = string.Copy(gSmalls);
				_numbers = string.Copy(gNumber);
			}
			else {
				_uppers = gUppers;
				_smalls = gSmalls;
				_numbers = gNumber;
			}
			
			for (int i = 0; i < _digit; i++) {
				char _result_char = char.MinValue;
				int _rd = UnityEngine.Random.Range(0, 1000);
				if (_rd > 600) {
					_result_char = get(_duplicate, ref _uppers);	
				}
				else if (_rd > 300) {
					_result_char = get(_duplicate, ref _smalls);
				}
				else {
					_result_char = get(_duplicate, ref _numbers);
				}
				
				if (_result_char == char.MinValue) {
					i--;
					continue;
				}
				
				_result += _result_char;
			}
			return _result;
		}
	
		/// <summary>
		/// Letters only, roughly half upper and half lower case. Without duplicates, _digit must
		/// not exceed 52 for the same reason.
		/// </summary>
		public static string getTextInclusion(int _digit, bool _duplicate){
			string _result = string.Empty;
			
			string _uppers = null;
			string _smalls = null;
			string _numbers = null;
			
			if (!_duplicate) {
				_uppers = string.Copy(gUppers);
				_smalls = string.Copy(gSmalls);
				_numbers = string.Copy(gNumber);
			}
			else {
				_uppers = gUppers;
				_smalls = gSmalls;
				_numbers = gNumber;
			}
			
			
			
			for (int i = 0; i < _digit; i++) {
				char _result_char = char.MinValue;
				int _rd = UnityEngine.Random.Range(0, 1000);
				if (_rd > 500) {
					_result_char = get(_duplicate, ref _uppers);	
				}
				else {
					_result_char = get(_duplicate, ref _smalls);
				}
				if (_result_char == char.MinValue) {
					i--;
					continue;
				}
				
				_result += _result_char;
			}
			return _result;
		}
		
		
		private static char get(bool _duplicate, ref string _values) {
			char _result_char = char.MinValue;
			if (!_duplicate)
				_result_char = pop(ref _values);
			else
				_result_char = get(ref _values);
			
			return _result_char;
		}
		private static char get(ref string _values) {
			if (string.IsNullOrEmpty(_values))
				return char.MinValue;
			
			char _result_char = char.MinValue;
			
			_result_char = _values[UnityEngine.Random.Range (0, _values.Length)];
			
			return _result_char;
		}
		/// <summary>
		/// Removes the chosen character from the caller's string through ref, so later pops in the
		/// same call cannot return it. The static pools themselves stay unchanged.
		/// </summary>
		private static char pop(ref string _values) {
			if (string.IsNullOrEmpty(_values))
				return char.MinValue;
			
			char _result_char = char.MinValue;
			
			int _rd = UnityEngine.Random.Range (0, _values.Length);
			
			_result_char = _values[_rd];
			
			_values = _values.Remove(_rd, 1);
			
			return _result_char;
		}
	}
}
