/*
 * Splits CSV text into a rectangular string grid in two passes. A character loop builds rows of
 * varying length, closing a cell at each comma and a row at each line break. A second pass copies
 * the rows into an array as wide as the longest row, filling short rows with empty strings.
 */
using System.Collections.Generic;
using System.Text;

public static class CSVTools
{
    /// <summary>
    /// Splits CSV text into a grid indexed [column, line]. Quoted cells may hold commas, line
    /// breaks and doubled quotes; missing cells are empty.
    /// </summary>
    public static string[,] SplitCsvGrid(string csvText)
    {
        List<List<string>> lines = new List<List<string>>();
        List<string> line = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < csvText.Length; i++)
        {
            char c = csvText[i];
            // Inside quotes only a quote is special: a doubled quote adds one quote character, and
            // a single quote ends quoting. Text after the closing quote still joins the same cell.
            if (quoted)
            {
                if (c != '"') cell.Append(c);
                else if (i + 1 < csvText.Length && csvText[i + 1] == '"') { cell.Append('"'); i++; }
                else quoted = false;
            }
            else if (c == '"') quoted = true;
            else if (c == ',') { line.Add(cell.ToString()); cell.Length = 0; }
            else if (c == '\n' || c == '\r')
            {
                // A CRLF pair ends one row, not two. A lone CR or LF also ends a row, so a blank
                // line gives a row holding one empty cell.
                if (c == '\r' && i + 1 < csvText.Length && csvText[i + 1] == '\n') i++;
                line.Add(cell.ToString()); cell.Length = 0;
                lines.Add(line);
                line = new List<string>();
            }
            else cell.Append(c);
        }
        // Keeps the last row when the text has no final newline, but adds no extra row after a
        // trailing newline. Empty input gives a 0 by 0 grid.
        if (cell.Length > 0 || line.Count > 0)
        {
            line.Add(cell.ToString());
            lines.Add(line);
        }

        int width = 0;
        foreach (List<string> l in lines) width = System.Math.Max(width, l.Count);
        // For "a,b\nc" the rows are [a,b] and [c], so the width is 2 and grid[1,1] is "".
        string[,] grid = new string[width, lines.Count];
        for (int y = 0; y < lines.Count; y++)
            for (int x = 0; x < width; x++)
                grid[x, y] = x < lines[y].Count ? lines[y][x] : string.Empty;
        return grid;
    }
}
