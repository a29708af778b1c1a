/*
 * Caches one PlanetGrooveServer per type, created on first request with the host and port set by
 * Initialise. GetServer looks servers up by short type name under a lock and builds a missing one
 * through its non-public (string, int) instance constructor via reflection. Initialise should run
 * before the first GetServer for a type, since later calls leave already built servers unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Drarevio.PlanetGroove.Common
{

    public abstract class ServerFactory
    {
        private string host;
        /// <summary>
        /// -1 makes PlanetGrooveServer fall back to its default port if Initialise is never called.
        /// </summary>
        private int port = -1;
        private IDictionary<string, PlanetGrooveServer> serverMap = new Dictionary<string, PlanetGrooveServer>();

        private readonly object serverMapLock = new object();

        protected ServerFactory()
        {
        }

        public void Initialise(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        protected PlanetGrooveServer GetServer(Type serverType)
        {
            lock(serverMapLock)
            {
                PlanetGrooveServer server = null;
                // Keyed by the short type name, so two server types of the same name in different
                // namespaces share one entry.
                if(serverMap.ContainsKey(serverType.Name))
                {
                    server = serverMap[serverType.Name];
                }
                if(server == null)
                {
                    if(Debug.isDebugBuild)
                    {
                        Debug.Log(string.Format("Instantiating <{0}>", serverType.Name));
                    }

                    Type[] typeArray = new[] { typeof(string), typeof(int) };
                    object[] argArray = { host, port };
                    try
                    {
                        // GetConstructor returns null when no such constructor exists, and Invoke
                        // then throws; the catch logs it, nothing is cached, null is returned and
                        // the next call tries again.
                        ConstructorInfo serverConstructor = serverType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic,
                                                                                            null, typeArray, null);
                        server = (PlanetGrooveServer)serverConstructor.Invoke(argArray);
                        serverMap.Add(serverType.Name, server);
                    }
                    catch(Exception exception)
                    {
                        Debug.LogError(string.Format("Fail to instantiate <{0}>", serverType.Name));
                        Debug.LogException(exception);
                    }
                }
                return server;
            }
        }
    }
}
