// Small replacement for the waypoint asset (SWS): a path holder, and navMove, which hands its speed to
// the object's NavMeshAgent and keeps the path that it is set to walk.
using UnityEngine;
using UnityEngine.AI;

namespace SWS
{
    public class PathManager : MonoBehaviour { }

    public class navMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public bool onStart;
        public bool moveToPath;

        public void ChangeSpeed(float value) => GetComponent<NavMeshAgent>().speed = value;
        public void SetPath(PathManager newPath) => pathContainer = newPath;
    }
}
