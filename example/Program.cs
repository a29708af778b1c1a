// Does what the engine would for the game-service clients: a GameObject with a MonoBehaviour runs
// two commands against the game's server, and each event is printed.
//   dotnet run --project example -- HOST PORT
using System;
using System.Reflection;
using Drarevio.PlanetGroove.Plugin;
using Drarevio.PlanetGroove.Plugin.Api;
using UnityEngine;

namespace Example
{
    public class ClientBehaviour : MonoBehaviour
    {
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            DomainServerFactory.Instance.Initialise(args[0], int.Parse(args[1]));
            ClientBehaviour client = new GameObject("Client").AddComponent<ClientBehaviour>();

            PlayerServer playerServer = DomainServerFactory.Instance.GetPlayerServer();
            GameServer gameServer = DomainServerFactory.Instance.GetGameServer();
            playerServer.ServerEvent += PrintEvent;
            gameServer.ServerEvent += PrintEvent;

            client.StartCoroutine(playerServer.Login("player@example.com", "session-1"));
            client.StartCoroutine(gameServer.GetGlobalSettings("session-1"));
            EngineLoop.Run();
        }

        private static void PrintEvent(object sender, EventArgs arguments)
        {
            Console.WriteLine("Event {0} from {1}", arguments.GetType().Name, sender.GetType().Name);
            foreach(PropertyInfo property in arguments.GetType().GetProperties())
            {
                Console.WriteLine("  {0} = {1}", property.Name, property.GetValue(arguments, null));
            }
        }
    }
}
