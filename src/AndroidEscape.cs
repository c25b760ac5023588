/*
 * MonoBehaviour that sends the Android back key to a stack of callbacks. Screens Push an Action
 * and later Pop it. Each back-key press invokes only the topmost Action and leaves it on the
 * stack. Ins points at the live instance from Awake until OnDestroy.
 */
#region using
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
#endregion

public class AndroidEscape : MonoBehaviour
{
    public static AndroidEscape Ins = null;

    Stack _Stack = new Stack();


    #region MonoBehavior

    void Awake()
    {
        Ins = this;
    }

    void OnDestroy()
    {
        Ins = null;
    }

    #endregion


    public void EscapeButtonClick()
    {
        // With an empty stack the back key does nothing.
        if (_Stack.Count > 0)
        {
            ((Action)_Stack.Peek()).Invoke();
        }
    }

    public void Pop()
    {
        // Each Pop must match an earlier Push, since Stack.Pop throws InvalidOperationException
        // when the stack is empty.
        _Stack.Pop();
    }

    public void Push(Action act)
    {
        _Stack.Push(act);
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            EscapeButtonClick();
        }
    }
}
