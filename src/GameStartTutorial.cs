/*
 * Points the finger hint at the first empty cell (value 0) in the top map row. It passes i+4 when
 * the cell below is also empty and i otherwise; when the row has no empty cell, nothing is shown.
 */
using UnityEngine;
using NortaLix;

public class GameStartTutorial : MyBehavier {
    public static GameStartTutorial Ins = null;
    private void Awake()
    {
        Ins = this;
    }
    public void Show()
    {
        Debug.Log("show tutorial");
        int[] firstLine = MapData.Ins.GetLine(MapData.Ins.CurntTop);
		int[] secondLine = MapData.Ins.GetLine(MapData.Ins.CurntTop+1);
		for(int i = 0; i < firstLine .Length; i ++)
		{
			if(firstLine[i] == 0)
			{
				// 0开始算
				if(secondLine[i] == 0)
				{
                    YourFinger.Ins.GameSceneShow(i+4);
				}
				else
				{
                    YourFinger.Ins.GameSceneShow(i);
				}
				break;
			}
		}
    }

    public void Hide()
    {
        Debug.Log("hide");
        YourFinger.Ins.GameSceneHide();
    }
}
