extern alias server;
using System.IO;
using System.Linq;
using server::SurveyServerStub;
using UnityEngine;
using Xunit;

public class SurveyTests : Play
{
    static int Logged(string text) { return Engine.LogLines.Count(l => l.Contains(text)); }

    [Fact] // The commands come at once, as from a file; while a connection is under way, waits take real time
    public void AnswersReachTheServerAndWaitWhileItIsDown()
    {
        string record = PrefsFile + ".answers";
        var server = new SurveyServer(record);
        server.Start(0);
        int port = server.Port;
        server.Stop();
        Start("Level_Shop", s => s.SurveyPort = port);
        Do("wait 0.5");
        string a1 = Text("SurveyItem1/Answer"), a2 = Text("SurveyItem2/Answer");
        Assert.Contains("SurveyItem2 <button>\n      Answer \"" + a2 + "\"", Screen());
        Do("click SurveyItem1", "wait 1");
        Assert.Equal(1, Logged("failed"));
        Assert.False(File.Exists(record));
        Assert.Equal(1, PlayerAccountDB.GetSubmitSurvey);

        server = new SurveyServer(record);
        server.Start(port);
        Do("click SurveyItem2", "wait 1.5", "click m_testBtn", "wait 1");
        Assert.Equal(3, Logged("server recv success of [e_Gofish_Youlike]!"));
        // Leaving the scene closes the connection (xunit waits for the client's reading loop to end).
        Do("scene Level_01");
        server.Stop();
        Assert.Equal(new[] { "standin-device\t1\t" + a1, "standin-device\t2\t" + a2, "standin-device\t5\tgood game haha !" }, File.ReadAllLines(record));
        File.Delete(record);
    }
}
