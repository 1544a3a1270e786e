/*
 * Calls the game's EventCenter and Config directly, in this process. Typed broadcasts must reach
 * their listeners, removed listeners must stop hearing, and a PointList must come back from XML
 * written to a temporary folder.
 */
using System.IO;
using UConfig;
using UnityEngine;
using Xunit;

public class EventCenterTests
{
    [Fact]
    public void TypedListenersGetTheBroadcastValue()
    {
        int score = 0;
        string skin = null;
        EventCenter.AddListener<int>(EGameEvent.RUSH_ADDSCORE, n => score = n);
        EventCenter.AddListener<string>(EGameEvent.RUSH_CHANGSKIN, s => skin = s);
        EventCenter.Broadcast(EGameEvent.RUSH_ADDSCORE, 30);
        EventCenter.Broadcast(EGameEvent.RUSH_CHANGSKIN, "sphere03");
        Assert.Equal(30, score);
        Assert.Equal("sphere03", skin);
    }

    [Fact]
    public void RemovedListenersAndEventsWithNoneHearNothing()
    {
        int calls = 0;
        // The same delegate instance goes to Add and Remove, which lets the removal find it.
        Callback count = () => calls++;
        EventCenter.AddListener(EGameEvent.UIMAIN_TAB_NOSELECT, count);
        EventCenter.Broadcast(EGameEvent.UIMAIN_TAB_NOSELECT);
        EventCenter.RemoveListener(EGameEvent.UIMAIN_TAB_NOSELECT, count);
        EventCenter.Broadcast(EGameEvent.UIMAIN_TAB_NOSELECT);
        // Broadcasting an event with no listener calls nothing and throws nothing.
        EventCenter.Broadcast(EGameEvent.UIMAIN_GETMONRY);
        Assert.Equal(1, calls);
    }
}

public class ConfigTests
{
    [Fact]
    public void SavedPointsReadBack()
    {
        // A new Guid per run keeps the folder from clashing with another run.
        string dir = Path.Combine(Path.GetTempPath(), "config-test-" + System.Guid.NewGuid());
        PointList points = new PointList();
        points.m_pointList.Add(new PointList.Point() { m_type = BarrierType.BT.Diamond, index = 0, position = new Vector3(1, 2, 3), rotation = new Vector3(0, 90, 0), dir = 1 });
        Config.SaveObjInXml(points, "points.xml", dir);
        string xml = File.ReadAllText(Path.Combine(dir, "points.xml"));
        PointList back = Config.GetObjByXml<PointList>("points.xml", dir);
        // The folder is deleted before the asserts, so it goes even when one fails.
        Directory.Delete(dir, true);
        // The enum is written by name.
        Assert.Contains("<m_type>Diamond</m_type>", xml);
        PointList.Point p = Assert.Single(back.m_pointList);
        // Positions are compared as printed text.
        Assert.Equal(new Vector3(1, 2, 3).ToString(), p.position.ToString());
        Assert.Equal(90, p.rotation.y);
        Assert.Equal(1, p.dir);
    }
}
