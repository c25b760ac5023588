using System;
using System.Linq;
using UnityEngine;

/// <summary>A round of the Game scene, played as a player would play it.</summary>
public abstract class GameFresh : Fresh
{
    protected int State { get { return (int)Example.Builder.Get(GameProcess.Ins, "s_GameState"); } }

    /// <summary>Launches with the tutorial watched (and other saved data), starts a mode and waits for "Tap to start".</summary>
    protected void ReadyRound(string startButton = "StartButton", params string[] saved)
    {
        UnityEngine.Random.InitState(7);
        Saved(new[] { "HasWatchTeach=1" }.Concat(saved).ToArray());
        Launch();
        Do("wait 3");
        Do("click " + startButton);
        Do("wait 3");
    }

    /// <summary>Fires into a hole of the top row, one with a box behind it where there is one, with
    /// the lane's key, and waits for the bullet to land.</summary>
    protected void Hit()
    {
        for (int i = 0; i < 30 && MapData.Ins.IsFull(MapData.Ins.CurntTop); i++) Do("wait 0.02");
        int[] top = MapData.Ins.GetLine(MapData.Ins.CurntTop), next = MapData.Ins.GetLine(MapData.Ins.CurntTop + 1);
        int lane = Enumerable.Range(0, 4).Where(i => top[i] == 0).OrderBy(i => next[i] == 0 ? 1 : 0).DefaultIfEmpty(0).First();
        Shoot(lane);
    }

    /// <summary>Fires a lane and waits until the bullet has landed.</summary>
    protected void Shoot(int lane)
    {
        int bullets = UnityEngine.Object.FindObjectsOfType<Bullet>().Count(b => b.GetComponent<Rigidbody>().isKinematic);
        Do("key " + "QWER"[lane]);
        for (int i = 0; i < 60 && UnityEngine.Object.FindObjectsOfType<Bullet>().Count(b => b.GetComponent<Rigidbody>().isKinematic) == bullets; i++) Do("wait 0.02");
    }

    /// <summary>Fires into a lane where the top row has a box.</summary>
    protected void Miss()
    {
        Shoot(Array.FindIndex(MapData.Ins.GetLine(MapData.Ins.CurntTop), c => c != 0));
    }

    /// <summary>Plays nothing until the rows reach the death line and the continue screen shows.</summary>
    protected void Die()
    {
        for (int i = 0; i < 120 && State != 4; i++) Do("wait 0.5");
    }

    /// <summary>Dies, declines the continue and waits for the result screen.</summary>
    protected void ToResult()
    {
        Die();
        Do("click CloseContinueButton");
        Do("wait 1.5");
    }
}
