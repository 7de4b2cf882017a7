/*
 * Buffers text lines in memory and writes them to a file in one call.
 */
using System.Collections.Generic;
using System.IO;

public class CubePositionsFileWriter
{
    private List<string> _lines;

    public CubePositionsFileWriter()
    {
        _lines = new List<string>();
    }

    public void clear()
    {
        _lines.Clear();
    }

    public void addLine(string line)
    {
        _lines.Add(line);
    }

    /// <summary>
    /// With no buffered lines, no file is written and saved stays false; otherwise the file is
    /// overwritten.
    /// </summary>
    public void tryFlush(string filename, out bool saved)
    {
        saved = false;
        
        if (_lines.Count > 0)
        {
            File.WriteAllLines(filename, _lines.ToArray());

            saved = true;
        }
    }
}
