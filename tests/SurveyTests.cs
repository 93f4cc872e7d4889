extern alias server;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ClientTcp;
using server::SurveyServerStub;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SurveyTests : Play
{
    // Runs the engine until `count` log lines hold `text` (the socket works in real time), five seconds at most.
    void WaitLog(string text, int count)
    {
        var clock = Stopwatch.StartNew();
        while (Engine.LogLines.Count(l => l.Contains(text)) < count && clock.ElapsedMilliseconds < 5000) Do("wait 0.5");
        Assert.Equal(count, Engine.LogLines.Count(l => l.Contains(text)));
    }

    [Fact]
    public void AnswersReachTheServerAndWaitWhileItIsDown()
    {
        string record = PrefsFile + ".answers";
        var server = new SurveyServer(record);
        server.Start(0);
        int port = server.Port;
        server.Stop();
        Start("Level_Shop", s => s.SurveyPort = port);
        Do("wait 0.5");
        string a1 = Find("SurveyItem1/Answer").GetComponent<Text>().text, a2 = Find("SurveyItem2/Answer").GetComponent<Text>().text;
        Assert.Contains("SurveyItem2 <button>\n      Answer \"" + a2 + "\"", Screen());
        Do("click SurveyItem1");
        WaitLog("failed", 1);
        Assert.False(File.Exists(record));
        Assert.Equal(1, PlayerAccountDB.GetSubmitSurvey);

        server = new SurveyServer(record);
        server.Start(port);
        Do("click SurveyItem2");
        WaitLog("server recv success of [e_Gofish_Youlike]!", 2);
        Do("click m_testBtn");
        WaitLog("server recv success of [e_Gofish_Youlike]!", 3);
        // Leaving the scene closes the connection (xunit waits for the client's reading loop to end).
        Do("scene Level_01");
        server.Stop();
        Assert.Equal(new[] { "standin-device\t1\t" + a1, "standin-device\t2\t" + a2, "standin-device\t5\tgood game haha !" }, File.ReadAllLines(record));
        File.Delete(record);
    }

    [Fact]
    public void FramesSplitOrJoinedAcrossReadsDecode()
    {
        byte[] a = MsgFrameBuffer.Pack(new byte[] { 1, 2, 3 }, 1), b = MsgFrameBuffer.Pack(new byte[0], 0);
        var frames = new MsgFrameBuffer();
        frames.Append(a, 0, 4);
        Assert.Null(frames.Next());
        frames.Append(a, 4, a.Length - 4);
        MsgTypeByteStream m = frames.Next();
        Assert.Equal(1, m.m_shTypeID);
        Assert.Equal(new byte[] { 1, 2, 3 }, m.m_bsStream);

        frames.Append(b.Concat(a).ToArray(), 0, b.Length + a.Length);
        Assert.Equal(0, frames.Next().m_shTypeID);
        Assert.Equal(new byte[] { 1, 2, 3 }, frames.Next().m_bsStream);
        Assert.Null(frames.Next());

        frames.Append(new byte[] { 0, 0, 0, 0x80, 1, 0 }, 0, 6);
        Assert.Throws<InvalidDataException>(() => frames.Next());
    }
}
