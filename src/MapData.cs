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
    /// <summary>The holes of each row, as it was laid, that the walk has not visited yet.</summary>
    private Dictionary<int, List<int>> m_Unchecked = new Dictionary<int, List<int>>();
    private int m_NextIndex;
    private int m_Top;

    public void Init()
    {
        m_Lines.Clear();
        m_CleanLines.Clear();
        m_Unchecked.Clear();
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
        LayForCheck(m_NextIndex);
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
    /// row cleared, or a missed shot) is the top again, and is laid again for the walk.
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
            LayForCheck(line);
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
        m_Unchecked.Remove(line);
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

    /// <summary>
    /// The walk starts again from the top, with each row as it now stands.
    /// </summary>
    public void ResetNextRightCheckPoint()
    {
        for (int line = m_Top; line < m_NextIndex; line++)
        {
            if (!m_CleanLines.Contains(line)) LayForCheck(line);
        }
    }

    private void LayForCheck(int line)
    {
        List<int> holes = new List<int>();
        int[] cells = GetLine(line);
        for (int cell = 0; cell < CELL_COUNT; cell++)
        {
            if (cells[cell] == 0) holes.Add(cell);
        }
        m_Unchecked[line] = holes;
    }

    /// <summary>
    /// The lane of the first hole, in row order from the top, that the walk has not visited, which
    /// it then counts as visited; -1 when there is none. A box fed into a row after it was laid
    /// does not take its hole out of the walk, as that box is most often the bullet fired at it.
    /// </summary>
    public int CheckCurntRightIndex_AndMoveToNextPoint()
    {
        for (int line = m_Top; line < m_NextIndex; line++)
        {
            List<int> holes;
            if (m_Unchecked.TryGetValue(line, out holes) && holes.Count > 0)
            {
                int cell = holes[0];
                holes.RemoveAt(0);
                return cell;
            }
        }
        return -1;
    }
}
