using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial's row feed, standing in for MonsterRoutineManager in the Teach scene. It feeds rows
/// that fit the lessons and keeps, in the same order, the lane each of them asks for. Lessons:
/// 1 touch, 2 slide, 3 red brick, 4 black brick.
/// </summary>
public class TeachMonsterRoutineManager : MonsterRoutineManager
{
    private const int SLIDE_COLUMN = 3;

    /// <summary>
    /// The lesson of each step in turn: six touch rows, four slide columns, two red rows (two
    /// inputs each) and four black rows, so the rows follow the lesson changes at the 6th, 10th and
    /// 14th right input.
    /// </summary>
    private static readonly int[] LESSON_PLAN = { 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 4, 4, 4, 4 };

    public static TeachMonsterRoutineManager TeachIns = null;

    private int s_NextStep;
    private List<int> m_Keys = new List<int>();
    private int m_KeyIndex;

    void Awake()
    {
        Ins = this;
        TeachIns = this;
        s_MagicBoxExist = false;
        m_Array_Init();
    }

    /// <summary>
    /// Rows come one lesson step at a time, as they are needed, not from the game's routine.
    /// </summary>
    void Start()
    {
    }

    void Update()
    {
    }

    public override int[] GetNextArray()
    {
        if (m_ContantLength == 0)
        {
            InsertLessonRows();
        }
        return m_Array_GetTop();
    }

    /// <summary>
    /// Rows not made yet follow the new lesson (rows already made stay). The key asked for last is
    /// asked for again, since TeachInputCenter.ChangeMode takes a key right after this.
    /// </summary>
    public void ChangeModel(int mode)
    {
        while (s_NextStep < LESSON_PLAN.Length && LESSON_PLAN[s_NextStep] < mode)
        {
            s_NextStep++;
        }
        if (m_KeyIndex > 0)
        {
            m_KeyIndex--;
        }
    }

    /// <summary>
    /// The lane the player must fire next. When the last lesson's rows run out, the tutorial is over.
    /// </summary>
    public int NextTouchKey()
    {
        if (m_KeyIndex == m_Keys.Count)
        {
            InsertLessonRows();
        }
        if (m_KeyIndex == m_Keys.Count)
        {
            TeachGameProcess.TeachIns.ChangeToOver();
            TeachText.Ins.Show(TextCenter.Ins.TeachOver);
            Archive.HasWatchTeach = true;
            return -1;
        }
        return m_Keys[m_KeyIndex++];
    }

    /// <summary>
    /// One step of the lesson: a touch row, a column of slide rows, a red row (cleared twice) or a
    /// black row with a row behind it for its boom. Each gap is in another lane than the last.
    /// </summary>
    private void InsertLessonRows()
    {
        if (s_NextStep == LESSON_PLAN.Length)
        {
            return;
        }
        int gap = (s_LastEmptyIndex < 0) ? Random.Range(0, 4) : (s_LastEmptyIndex + Random.Range(1, 4)) % 4;
        switch (LESSON_PLAN[s_NextStep++])
        {
            case 1:
                m_Array_Insert(RowWithGap(1, gap));
                m_Keys.Add(gap);
                break;
            case 2:
                for (int i = 0; i < SLIDE_COLUMN; i++)
                {
                    m_Array_Insert(RowWithGap(1, gap));
                }
                m_Keys.Add(gap);
                break;
            case 3:
                m_Array_Insert(RowWithGap(2, gap));
                m_Keys.Add(gap);
                m_Keys.Add(gap);
                break;
            case 4:
                m_Array_Insert(RowWithGap(4, gap));
                m_Array_Insert(RowWithGap(1, (gap + Random.Range(1, 4)) % 4));
                m_Keys.Add(gap);
                break;
        }
    }

    private static int[] RowWithGap(int code, int gap)
    {
        int[] row = { code, code, code, code };
        row[gap] = 0;
        return row;
    }
}
