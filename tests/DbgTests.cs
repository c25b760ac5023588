using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class DbgTests : GameFresh
{
    readonly ITestOutputHelper o;
    public DbgTests(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Dbg()
    {
        ReadyRound();
        for (int i = 0; i < 20; i++)
        {
            o.WriteLine(Time.time.ToString("F2") + " top=" + MapData.Ins.CurntTop + " " + string.Join("", MapData.Ins.GetLine(MapData.Ins.CurntTop)) + " " + string.Join("", MapData.Ins.GetLine(MapData.Ins.CurntTop + 1)) + " combo=" + ComboData.Ins.ComboCount + " left=" + ComboData.Ins.TimeLeft + " score=" + GameProcess.Ins.Score);
            Hit();
        }
    }
}
