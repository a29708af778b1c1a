using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Drarevio.PlanetGroove.Common;
using Drarevio.PlanetGroove.Editor;
using Drarevio.PlanetGroove.Plugin;
using PlanetGrooveStandIn;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one loop for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Drarevio.Tests
{
    public class ClientBehaviour : MonoBehaviour
    {
    }

    /// <summary>
    /// The game-server stand-in on a free port, with the factories pointed at it once: servers are
    /// cached with the host and port they were made with.
    /// </summary>
    internal static class StandIn
    {
        internal const string BALANCE = "{\"PlayerBalanceWrapper\":{\"standardCash\":500,\"premiumCash\":20,\"experience\":900,\"level\":4}}";

        private static readonly string replyFolder = Directory.CreateTempSubdirectory("replies").FullName;
        private static readonly ReplyServer server = new ReplyServer(0, replyFolder);
        private static readonly ClientBehaviour client = new GameObject("Client").AddComponent<ClientBehaviour>();

        static StandIn()
        {
            DomainServerFactory.Instance.Initialise("http://localhost", server.Port);
            EditorServerFactory.Instance.Initialise("http://localhost", server.Port);
        }

        /// <summary>
        /// The factories, once pointed at the stand-in.
        /// </summary>
        internal static DomainServerFactory Factory
        {
            get { return DomainServerFactory.Instance; }
        }

        internal static EditorServerFactory EditorFactory
        {
            get { return EditorServerFactory.Instance; }
        }

        internal static string Log { get; private set; }

        internal static ReceivedRequest Last
        {
            get { return server.Requests.LastOrDefault(); }
        }

        internal static int RequestCount
        {
            get { return server.Requests.Count; }
        }

        /// <summary>
        /// Writes the reply for the path; null removes it.
        /// </summary>
        internal static void Reply(string path, string reply)
        {
            string file = Path.Combine(replyFolder, path.TrimStart('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if(reply == null)
            {
                File.Delete(file);
            }
            else
            {
                File.WriteAllText(file, reply);
            }
        }

        /// <summary>
        /// Runs the command as the engine would and returns the events it raised; Log holds what
        /// it logged.
        /// </summary>
        internal static IList<EventArgs> Run(PlanetGrooveServer target, IEnumerator command)
        {
            var events = new List<EventArgs>();
            Action<object, EventArgs> listener = (sender, arguments) => events.Add(arguments);
            target.ServerEvent += listener;
            Log = Capture(() => EngineLoop.Run(client.StartCoroutine(command)));
            target.ServerEvent -= listener;
            return events;
        }

        /// <summary>
        /// Answers the path with a RESULT reply, runs the command, and returns its one event.
        /// </summary>
        internal static T Call<T>(PlanetGrooveServer target, string path, string result, IEnumerator command) where T : EventArgs
        {
            Reply(path, "RESULT: " + result);
            IList<EventArgs> events = Run(target, command);
            Assert.True(Last != null && path == Last.Path, Log);
            return Assert.IsType<T>(Assert.Single(events));
        }

        internal static string Field(string name)
        {
            return Last.Fields[name];
        }

        internal static string Capture(Action action)
        {
            TextWriter console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }
    }
}
