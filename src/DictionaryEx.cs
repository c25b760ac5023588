/*
 * Adds key and value, then returns the same dictionary so calls can chain; a duplicate key makes
 * Add throw.
 */
using System.Collections.Generic;

public static class DictionaryEx {
	public static Dictionary<string, string> AddAndReturnSelf(this Dictionary<string, string> sender, string key, string value)
	{
		sender.Add(key, value);
		return sender;
	}
}
