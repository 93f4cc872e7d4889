// Stands in for the game's survey server: the console entry point.
using System;
using System.Threading;

namespace SurveyServerStub
{
    public static class Program
    {
        /// <summary>
        /// Usage: SurveyServer [port] [recordFile]. Port defaults to 9100 (GameClient.sm_serPort);
        /// the record file defaults to $SURVEY_RECORD_FILE, else answers are printed. Runs until killed.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9100;
            string file = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("SURVEY_RECORD_FILE");
            SurveyServer server = new SurveyServer(file);
            server.Start(port);
            Console.WriteLine("survey server listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
