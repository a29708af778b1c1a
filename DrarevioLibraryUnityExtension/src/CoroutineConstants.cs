/*
 * Holds single reused Unity yield instructions, letting coroutines wait for frame end or a physics
 * step without allocating.
 */
using UnityEngine;

namespace Drarevio.Library.UnityExtension
{
    /// <summary>
    /// Coroutine 暂停常量
    /// </summary>
    public static class CoroutineConstants
    {
        /// <summary>
        /// Yielding this resumes the coroutine after the current frame finishes rendering.
        /// </summary>
        public static readonly WaitForEndOfFrame WaitFrame = new WaitForEndOfFrame();
        /// <summary>
        /// Yielding this resumes the coroutine after the next FixedUpdate step.
        /// </summary>
        public static readonly WaitForFixedUpdate WaitFixedUpdate = new WaitForFixedUpdate();
    } //> CoroutineConstants
} //> namespace Drarevio.Library.UnityExtension
