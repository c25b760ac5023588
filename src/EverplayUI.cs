/*
 * Drives the game-recording UI: a record panel (Rec) and a recording indicator (Point), each
 * sliding between two anchors by a 0..1 ratio that Update moves. s_MainState is 0 when the
 * recorder was not ready at Start, 1 between games with the panel shown, 2 while recording and 3
 * during a game without recording. GameStart starts recording if the toggle is on, and turning the
 * toggle on starts it at once. GameEnd stops the recording, marks a video to share, reopens the
 * panel and returns to state 1.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class EverplayUI : MyBehavier
{
    #region core class

    private const float MOVE_SPEED = 5f;

    #endregion

    #region prop

    public static EverplayUI Ins=null;

    private int s_MainState=0;
    private bool s_HasVideoToShare=false;



    /// <summary>
    /// At 0 the object sits at anchor 0 and is deactivated; at 1 it sits at anchor 1.
    /// </summary>
    private float s_RecRatio;
    private float s_RecRatioTarget;

    private float s_PointRatio;
    private float s_PointRatioTarget;


    [SerializeField]
    private Transform m_RecTrans;
    [SerializeField]
    private Transform[] m_RecAnchor;
    
    [SerializeField]
    private Transform m_PointTrans;
    [SerializeField]
    private Transform[] m_PointAnchor;

    [SerializeField]
    private Image[] m_ShareImage;
    [SerializeField]
    private Color[] m_EnableImageColor;
    [SerializeField]
    private Color[] m_DisableImageColor;
    [SerializeField]
    private Toggle m_Toggle;

    #endregion

    #region main

    void Awake()
    {
        Ins=this;
    }
    void OnDestroy()
    {
        Ins=null;
    }

    void Start()
    {
        if(MyEverplay.Ins.IsReady)
        {
            s_MainState=1;
            ShowRec();
        }
    }

    #endregion

    #region API

    public void ClearHasVideo()
    {
        s_HasVideoToShare=false;
    }

    #endregion

    #region event

    public void OnToggleValueChanged(bool value)
    {
        if (value)
        {
            // Locks the toggle while recording; GameStart then returns early because the state is
            // no longer 1.
            m_Toggle.interactable=false;
            s_HasVideoToShare=false;

            HideRec();
            ShowPoint();

            MyEverplay.Ins.StartRecording();

            s_MainState=2;
        }
    }

    public void GameStart()
    {
        // Acts only between games, so a recording already started from the toggle is not started
        // twice.
        if (s_MainState!=1)
            return;


        m_Toggle.interactable=false;
        s_HasVideoToShare=false;


        if (m_Toggle.isOn)
        {
            HideRec();
            ShowPoint();

            MyEverplay.Ins.StartRecording();

            s_MainState=2;
        }
        else
        {
            HideRec();

            s_MainState=3;
        }
    }

    public void GameEnd()
    {
        // A recorder that was not ready at Start is checked again here; if it is now ready,
        // entering as state 3 just shows the panel.
        if (s_MainState==0)
        {
            if(MyEverplay.Ins.IsReady)
            {
                s_MainState=3;
                ShowRec();
            }
            else return;
        }


        m_Toggle.interactable=true;
        // Unlocked and switched off for the next round; a callback with false does nothing in
        // OnToggleValueChanged.
        m_Toggle.isOn=false;


        if (s_MainState==2)
        {
            HidePoint();
            ShowRec();

            MyEverplay.Ins.StopRecording();
            s_HasVideoToShare=true;
        }
        else if (s_MainState==3)
        {
            ShowRec();
        }


        s_MainState=1;
    }

    #endregion

    #region update

    void Update()
    {
        if (s_PointRatio!=s_PointRatioTarget)
        {
            if (!m_PointTrans.gameObject.activeSelf)
                m_PointTrans.gameObject.SetActive(true);


            var vec=s_PointRatioTarget-s_PointRatio;
            // The step is capped at MOVE_SPEED per second, so a full slide takes 0.2 s and the
            // ratio lands exactly on the target.
            vec=Mathf.Min(vec.Length(),MOVE_SPEED*Time.deltaTime)*vec.Normal();
            s_PointRatio+=vec;

            m_PointTrans.position=Vector3.Lerp(m_PointAnchor[0].position,m_PointAnchor[1].position,s_PointRatio);
        }
        else if (s_PointRatio==s_PointRatioTarget && s_PointRatio==0f && m_PointTrans.gameObject.activeSelf)
        {
            m_PointTrans.gameObject.SetActive(false);
        }


        if (s_RecRatio!=s_RecRatioTarget)
        {
            if (!m_RecTrans.gameObject.activeSelf)
                m_RecTrans.gameObject.SetActive(true);

            var vec=s_RecRatioTarget-s_RecRatio;
            vec=Mathf.Min(vec.Length(),MOVE_SPEED*Time.deltaTime)*vec.Normal();
            s_RecRatio+=vec;

            m_RecTrans.position=Vector3.Lerp(m_RecAnchor[0].position,m_RecAnchor[1].position,s_RecRatio);
        }
        else if (s_RecRatio==s_RecRatioTarget && s_RecRatio==0f && m_RecTrans.gameObject.activeSelf)
        {
            m_RecTrans.gameObject.SetActive(false);
        }else if(s_RecRatio == s_RecRatioTarget && s_RecRatio == 1f)
        {

            // Called on every frame while the panel rests fully shown.
            RECTutorial.Ins.Show();
        }

    }

    #endregion

    #region tool

    void ShowRec()
    {
        s_RecRatioTarget=1f;
    }
    void HideRec()
    {
        s_RecRatioTarget=0f;
    }

    void ShowPoint()
    {
        s_PointRatioTarget=1f;
    }
    void HidePoint()
    {
        s_PointRatioTarget=0f;
    }

    #endregion

}
