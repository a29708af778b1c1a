using System.Collections;
using UnityEngine;

namespace Drarevio.Library.FSM.UnityBehaviour
{
    /// <summary>
    /// State's tasks list. can be sustainble update and one-time update.
    /// </summary>
    public abstract class IStateUpdate : MonoBehaviour
    {
        // sample: ● Navigate ● Shoot ● Sightseeing

        public virtual IEnumerator DoUpdateTask()
        {
            yield return null;
        }
    }
}
