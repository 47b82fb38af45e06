/*
 * Reads key=value lines into a dictionary once, gives the caller's default for absent keys, and
 * writes the whole dictionary back only when SaveSettings runs; a missing file starts empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EZViewer;

/// <summary>
/// Settings kept in a text file, one key=value a line.
/// </summary>
public class Settings
{
    private readonly string _fileName;
    private readonly Dictionary<string, string> _values = new();

    public Settings(string fileName)
    {
        _fileName = fileName;
        if (!File.Exists(fileName))
        {
            return;
        }

        foreach (var line in File.ReadAllLines(fileName))
        {
            var split = line.IndexOf('=');
            // Skips lines with no '=' or starting with it; only the first '=' splits, so a=b=c
            // gives key a and value b=c, and a repeated key keeps its last value.
            if (split > 0)
            {
                _values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }
    }

    public string GetSetting(string key, string defaultValue)
    {
        return _values.TryGetValue(key, out var value) ? value : defaultValue;
    }

    public void SetSetting(string key, string value)
    {
        _values[key] = value;
    }

    public void SaveSettings()
    {
        File.WriteAllLines(_fileName, _values.Select(pair => $"{pair.Key}={pair.Value}"));
    }
}
