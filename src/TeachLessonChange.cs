/*
 * Steps the tutorial through lessons 1 to 3 from next and previous buttons. Each lesson number is
 * passed as the mode to TeachGameProcess.ChangeMode, and the counter rolls back when that call
 * refuses. It then shows the Magier on lesson 3 and sets the arrows to match the lesson.
 */
using UnityEngine;

public class TeachLessonChange : MonoBehaviour
{
    [SerializeField] MagierManager m_Magier;

    /// <summary>
    /// This is the current lesson, kept between 1 and 3. The s_NextLesson and s_PreviousLesson
    /// getters change it every time they are read.
    /// </summary>
    int s_CurntLesson = 1;
    /// <summary>
    /// A getter with side effects: each read moves the lesson forward, wrapping from 3 back to 1.
    /// </summary>
    int s_NextLesson 
    {
        get 
        { 
            s_CurntLesson++;
            if(s_CurntLesson > 3)
            {
                s_CurntLesson = 1;
            }
            return s_CurntLesson;
        }
    }

    /// <summary>
    /// Each read moves the lesson back, wrapping from 1 to 3.
    /// </summary>
    int s_PreviousLesson 
    {
        get
        {
            s_CurntLesson--;
            if(s_CurntLesson <= 0)
            {
                s_CurntLesson = 3;
            }
            return s_CurntLesson;
        }
    }

    [SerializeField] GameObject m_RightArrow;
    [SerializeField] GameObject m_LeftArrow;

    void Start()
    {
        // The counter begins at 1, so this normally just hides the left arrow.
        if(s_CurntLesson == 3)
        {
            m_RightArrow.SetActive(false);
        }
        else if(s_CurntLesson == 2)
        {
            m_RightArrow.SetActive(true);
            m_LeftArrow.SetActive(true);
        }
        else if(s_CurntLesson == 1)
        {
            m_LeftArrow.SetActive(false);
        }
    }

    public void NextLesson()
    {
        // Lesson 3 is the last stop. Returning here keeps the lesson from wrapping back to 1.
        if(s_CurntLesson == 3)
        {
            return;
        }
        // The lesson number is saved because reading s_NextLesson already changed it, so a refused
        // mode change can restore it.
        int lessonRec = s_CurntLesson;

        // For example, on lesson 1 the read gives 2 and calls ChangeMode(2). If a change animation
        // is running or mode 2 is already set, the lesson goes back to 1.
        if(!TeachGameProcess.TeachIns.ChangeMode(s_NextLesson))
        {
            s_CurntLesson = lessonRec;
        }

        // The Magier is shown only on lesson 3.
        if(s_CurntLesson == 3)
        {
            m_Magier.Show();
        }
        else
        {
            m_Magier.Hide();
        }

        // This arrow logic matches Start and PreLesson, so a change must be copied to all three.
        // Lesson 3 sets no state for the left arrow.
        if(s_CurntLesson == 3)
        {
            m_RightArrow.SetActive(false);
        }
        else if(s_CurntLesson == 2)
        {
            m_RightArrow.SetActive(true);
            m_LeftArrow.SetActive(true);
        }
        else if(s_CurntLesson == 1)
        {
            m_LeftArrow.SetActive(false);
        }
    }

    public void PreLesson()
    {
        // Lesson 1 is the first stop, so the lesson never wraps to 3.
        if(s_CurntLesson == 1)
        {
            return;
        }

        int lessonRec = s_CurntLesson;

        if(!TeachGameProcess.TeachIns.ChangeMode(s_PreviousLesson))
        {
            s_CurntLesson = lessonRec;
        }

        if(s_CurntLesson == 3)
        {
            m_Magier.Show();
        }
        else
        {
            m_Magier.Hide();
        }

        if(s_CurntLesson == 3)
        {
            m_RightArrow.SetActive(false);
        }
        else if(s_CurntLesson == 2)
        {
            m_RightArrow.SetActive(true);
            m_LeftArrow.SetActive(true);
        }
        else if(s_CurntLesson == 1)
        {
            m_LeftArrow.SetActive(false);
        }
    }



    /// <summary>
    /// Each property looks up its component on the first read and reuses it after that.
    /// </summary>
    Transform _m_Transform;
    Transform m_Transform { get { return _m_Transform ?? (_m_Transform = transform); } }

    BoxCollider _m_BoxCollider;
    BoxCollider m_BoxCollider { get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); } }

    Rigidbody _m_Rigidbody;
    Rigidbody m_Rigidbody { get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); } }

    MeshRenderer _m_MeshRenderer;
    MeshRenderer m_MeshRenderer { get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); } }
}
