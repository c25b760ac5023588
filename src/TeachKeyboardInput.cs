/*
 * Drives the tutorial from the keys q, w, e and r for lanes 0 to 3, and resets and leaves it once
 * it is over. Each frame it returns while TeachGameProcess is paused. In the over state, a resets
 * the game, stops the bottom, hides the text, reports the tutorial's end and loads Game 0.8 s
 * later. Otherwise each held key sends both a touch and a slide for its lane, and TeachInputCenter
 * decides which one counts.
 */
using UnityEngine;

public class TeachKeyboardInput : MonoBehaviour
{
    bool s_HasChange;

    private void SceneSwitch()
    {
        // Loads the scene named Game by name, so that name must be in the build's scene list.
        Application.LoadLevel("Game");
    }

    void Update()
    {
        if(TeachGameProcess.TeachIns.IsPause)
        {
            return;
        }
        if(TeachGameProcess.TeachIns.s_InOverState)
        {
            // s_HasChange keeps a held "a" from repeating the reset on every frame until the scene
            // loads.
            if(!s_HasChange &&Input.GetKey("a"))
            {
                s_HasChange = true;
                // Goes through GameProcess.Ins, which TeachGameProcess's Awake points at itself,
                // so the tutorial's GameReset runs.
                GameProcess.Ins.GameReset();
                BottomSpeedManager.Ins.Stop();
                TeachText.Ins.Hide();
                // Invoke uses scaled time; the scene loads 0.8 s later, after FinishTutorialLevel
                // below has already reported.
                Invoke("SceneSwitch", 0.8f);
                MyUmengManager.Ins.FinishTutorialLevel();
            }
            return;
        }
        // GetKey is true on every frame the key is held, so holding repeats the call;
        // TeachInputCenter's mode, lane and countdown checks decide which calls take effect.
        if (Input.GetKey("q"))
        {
            TeachInputCenter.Ins.TouchInput(0);
        }

        if (Input.GetKey("w"))
        {
            TeachInputCenter.Ins.TouchInput(1);
        }

        if (Input.GetKey("e"))
        {
            TeachInputCenter.Ins.TouchInput(2);
        }

        if (Input.GetKey("r"))
        {
            TeachInputCenter.Ins.TouchInput(3);
        }
        // Slides are sent for the same keys so that mode 2, which takes only slides, can also be
        // played from the keyboard.
        if (Input.GetKey("q"))
        {
            TeachInputCenter.Ins.SlideInput(0);
        }

        if (Input.GetKey("w"))
        {
            TeachInputCenter.Ins.SlideInput(1);
        }

        if (Input.GetKey("e"))
        {
            TeachInputCenter.Ins.SlideInput(2);
        }

        if (Input.GetKey("r"))
        {
            TeachInputCenter.Ins.SlideInput(3);
        }
    }

    Transform _m_Trans;
    Transform m_Trans { get { return _m_Trans ?? (_m_Trans = transform); } }
}
