namespace utillity
{
	public class Parser
	{
		//----------------------------------------------------------------------------------------------------
		// splits on the separator; a separator list written "a,b" splits on each of them. null for no text.
		//----------------------------------------------------------------------------------------------------
		public static string[] parserFromSplit(string _value, string _separator)
		{
			if (string.IsNullOrEmpty(_value))
				return null;

			string[] kSeparators = (_separator.Length > 1 && _separator.Contains(",")) ? _separator.Split(',') : new string[] { _separator };
			return _value.Split(kSeparators, System.StringSplitOptions.None);
		}
	}
}
