using System.Collections;

namespace Drarevio.Library.FSM
{
    /// <summary>
    /// The FSM State interface, time to do something
    /// </summary>
    public interface IStateAction
    {
        /// <summary>
        /// the State is updated only once per visit.
        /// </summary>
        bool IsOnetimeUpdate { get; }

        /// <summary>
        /// the State is being updated.
        /// </summary>
        /// <returns></returns>
        IEnumerator UpdateState();

        /// <summary>
        /// the State has been enter.
        /// </summary>
        /// <returns></returns>
        IEnumerator EnterState();

        /// <summary>
        /// the State has been left.
        /// </summary>
        /// <returns></returns>
        IEnumerator LeaveState();
    }
}
