using System.Collections.Generic;

/// <summary>
/// The grid the round is played on: one row of four cell codes per line index (0 = empty), in the
/// order LineSpwan hands the indices out. The top is the row nearest the wall; a bullet that hits
/// a box of row R feeds the cell of row R-1, in front of it.
/// </summary>
public class MapData
{
    private const int CELL_COUNT = 4;

    private static MapData _Ins;
    public static MapData Ins
    {
        get { return _Ins ?? (_Ins = new MapData()); }
    }

    private MapData() { }

    private Dictionary<int, int[]> m_Lines = new Dictionary<int, int[]>();
    private HashSet<int> m_CleanLines = new HashSet<int>();
    private int m_NextIndex;
    private int m_Top;
    private int m_CheckLine;
    private int m_CheckCell;

    public void Init()
    {
        m_Lines.Clear();
        m_CleanLines.Clear();
        m_NextIndex = 0;
        m_Top = 0;
        ResetNextRightCheckPoint();
    }

    /// <summary>
    /// The index the next added row gets, which is the top until it is cleared.
    /// </summary>
    public void SetYOffsetAndTop(int offset)
    {
        m_NextIndex = offset;
        m_Top = offset;
        ResetNextRightCheckPoint();
    }

    public void AddLine(int[] cells)
    {
        m_Lines[m_NextIndex] = (int[])cells.Clone();
        m_NextIndex++;
    }

    public int[] GetLine(int line)
    {
        int[] cells;
        return m_Lines.TryGetValue(line, out cells) ? cells : new int[CELL_COUNT];
    }

    public int CurntTop
    {
        get { return m_Top; }
    }

    /// <summary>
    /// A box fed into a cell. A row in front of the top that gets a box (a red box left after its
    /// row cleared, or a missed shot) is the top again, and the check point goes back to it.
    /// </summary>
    public void SetPoint(int cell, int line)
    {
        if (!m_Lines.ContainsKey(line))
        {
            m_Lines[line] = new int[CELL_COUNT];
        }
        m_Lines[line][cell] = 1;
        m_CleanLines.Remove(line);
        if (line < m_Top)
        {
            m_Top = line;
            ResetNextRightCheckPoint();
        }
    }

    public bool IsEmpty(int line)
    {
        foreach (int cell in GetLine(line))
        {
            if (cell != 0) return false;
        }
        return true;
    }

    public bool IsFull(int line)
    {
        if (!m_Lines.ContainsKey(line)) return false;
        foreach (int cell in m_Lines[line])
        {
            if (cell == 0) return false;
        }
        return true;
    }

    public bool IsTop(int line)
    {
        return line == m_Top;
    }

    /// <summary>
    /// Empties a cleared row; once the top is cleared, the next row not cleared becomes the top.
    /// </summary>
    public void CleanLine(int line)
    {
        m_Lines[line] = new int[CELL_COUNT];
        m_CleanLines.Add(line);
        while (m_CleanLines.Contains(m_Top))
        {
            m_Top++;
        }
    }

    /// <summary>
    /// The empty cells of the lane from the top back to the first box, which a slide fills; 0 when
    /// the lane has no box to stop the bullets.
    /// </summary>
    public int GetEmptyCount(int lane)
    {
        int count = 0;
        for (int line = m_Top; line < m_NextIndex; line++)
        {
            if (GetLine(line)[lane] != 0) return count;
            count++;
        }
        return 0;
    }

    public void ResetNextRightCheckPoint()
    {
        m_CheckLine = m_Top;
        m_CheckCell = 0;
    }

    /// <summary>
    /// The lane of the next empty cell from the check point on, moving the check point past it; -1
    /// when there is none.
    /// </summary>
    public int CheckCurntRightIndex_AndMoveToNextPoint()
    {
        if (m_CheckLine < m_Top)
        {
            m_CheckLine = m_Top;
            m_CheckCell = 0;
        }
        for (; m_CheckLine < m_NextIndex; m_CheckLine++, m_CheckCell = 0)
        {
            int[] cells = GetLine(m_CheckLine);
            for (; m_CheckCell < CELL_COUNT; m_CheckCell++)
            {
                if (cells[m_CheckCell] == 0)
                {
                    return m_CheckCell++;
                }
            }
        }
        return -1;
    }
}
