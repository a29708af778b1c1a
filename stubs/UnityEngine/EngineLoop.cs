// Stand-in for the Unity engine's player loop and coroutine scheduler. EngineLoop is the
// stand-in-only entry point that plays the engine: Frame advances one frame, Run runs frames until
// the coroutines are done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>
    /// A started routine. Yielding it waits until it has finished.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        private readonly IEnumerator routine;
        private object waitFor;
        private int readyFrame;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal bool IsDone { get; private set; }

        /// <summary>
        /// A WWW waits until its request is done, a Coroutine until it has finished, anything else
        /// until the next frame.
        /// </summary>
        internal bool IsReady(int frame)
        {
            if(waitFor is WWW)
            {
                return ((WWW)waitFor).isDone;
            }
            if(waitFor is Coroutine)
            {
                return ((Coroutine)waitFor).IsDone;
            }
            return frame >= readyFrame;
        }

        /// <summary>
        /// Runs the routine to its next yield. A yielded IEnumerator runs nested; an exception is
        /// logged and ends the routine, as in the engine.
        /// </summary>
        internal void Step(int frame)
        {
            try
            {
                if(!routine.MoveNext())
                {
                    IsDone = true;
                    return;
                }
            }
            catch(Exception exception)
            {
                Debug.LogException(exception);
                IsDone = true;
                return;
            }
            waitFor = routine.Current is IEnumerator ? EngineLoop.StartCoroutine((IEnumerator)routine.Current) : routine.Current;
            readyFrame = frame + 1;
        }
    }

    public static class EngineLoop
    {
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static int frameCount;

        internal static void Attach(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }

        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutine.Step(frameCount);
            if(!coroutine.IsDone)
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }

        /// <summary>
        /// One frame: Start once then Update on each live component that declares them,
        /// OnRenderImage with stand-in textures, then the coroutines whose wait is over.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            foreach(MonoBehaviour behaviour in behaviours.ToArray())
            {
                if(started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            foreach(MonoBehaviour behaviour in behaviours.ToArray())
            {
                Call(behaviour, "OnRenderImage", new RenderTexture { name = "source" }, new RenderTexture { name = "destination" });
            }
            foreach(Coroutine coroutine in coroutines.ToArray())
            {
                if(!coroutine.IsDone && coroutine.IsReady(frameCount))
                {
                    coroutine.Step(frameCount);
                }
            }
            coroutines.RemoveAll(coroutine => coroutine.IsDone);
        }

        /// <summary>
        /// Runs frames until no coroutine is left or, when one is given, until that one has
        /// finished.
        /// </summary>
        public static void Run(Coroutine until = null)
        {
            while(until != null ? !until.IsDone : coroutines.Count > 0)
            {
                Frame();
                // Lets a pending request finish between frames.
                Thread.Sleep(1);
            }
        }

        private static void Call(MonoBehaviour behaviour, string methodName, params object[] arguments)
        {
            Type[] argumentTypes = arguments.Select(argument => argument.GetType()).ToArray();
            for(Type type = behaviour.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, argumentTypes, null);
                if(method != null)
                {
                    try
                    {
                        method.Invoke(behaviour, arguments);
                    }
                    catch(TargetInvocationException exception)
                    {
                        Debug.LogException(exception.InnerException);
                    }
                    return;
                }
            }
        }
    }
}
