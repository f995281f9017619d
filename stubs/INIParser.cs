// Replacement for the INIParser plugin (not the original): reads a string table from a TextAsset,
// handing on to the NuGet package ini-parser-netstandard.
using IniParser.Model;
using IniParser.Parser;
using UnityEngine;

public class INIParser
{
	IniData data;

	public void Open(TextAsset asset)
	{
		data = new IniDataParser().Parse(asset.text);
	}

	/// <summary>The value of key in section, or defaultValue where either is missing.</summary>
	public string ReadValue(string section, string key, string defaultValue)
	{
		if (data == null || !data.Sections.ContainsSection(section) || !data[section].ContainsKey(key)) return defaultValue;
		return data[section][key];
	}

	public void Close()
	{
		data = null;
	}
}
