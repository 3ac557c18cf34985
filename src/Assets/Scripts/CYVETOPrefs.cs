using UnityEngine;

public class CYVETOPrefs
{
		static string prefsKey = string.Empty;

		// Ties the names that follow to this key.
		public static void Init (string key)
		{
				prefsKey = key;
		}

		public static int GetInt (string name)
		{
				// Stored under the Init key, a dot and the name, so each key keeps its own values.
				return PlayerPrefs.GetInt (prefsKey + "." + name);
		}

		public static void SetInt (string name, int value)
		{
				PlayerPrefs.SetInt (prefsKey + "." + name, value);
		}
}
