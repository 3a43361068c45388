/*
 * Stores one language's translations as key/value pairs under an uppercased, trimmed name; a
 * lookup of an unknown key gives an empty string.
 */
using System.Collections.Generic;

namespace Localization
{
	[System.Serializable]
	public class Language
	{
		public string name;

		public Dictionary<string,string> keyValuePair = new Dictionary<string, string>();

		public Language(string languageName)
		{
			name = languageName.ToUpper().Trim();
		}

		/// <summary>
		/// valueOf Key
		/// </summary>
		/// <returns>The key.</returns>
		/// <param name="key">Key.</param>
		public string ValueOfKey(string key)
		{
			if (keyValuePair.ContainsKey(key))
			{
				return keyValuePair[key];
			}

			return string.Empty;
		}

		public void SetKeyValue(string key, string value)
		{
			// Dictionary.Add throws if the key is already present, so each key can be set only
			// once.
			keyValuePair.Add(key, value);
		}
	}
}
