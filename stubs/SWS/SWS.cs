// Stand-in for Simple Waypoint System: a path of waypoints, the PathName type that scripts alias, and splineMove, which moves its object along the waypoints in straight lines at its speed and raises its end event at the last one.
using UnityEngine;
using UnityEngine.Events;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    public class PathName
    {
    }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed = 5f;
        public int startPoint;
        public bool moveToPath;
        public UnityEvent movementEndEvent = new UnityEvent();

        int nextPoint = -1;
        bool paused;

        public void StartMove()
        {
            nextPoint = startPoint;
            paused = false;
            if (!moveToPath)
            {
                transform.position = pathContainer.waypoints[startPoint].position;
                nextPoint++;
            }
        }

        public void Stop()
        {
            nextPoint = -1;
        }

        public void Pause()
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }

        void Update()
        {
            if (paused || nextPoint < 0 || pathContainer == null || nextPoint >= pathContainer.waypoints.Length)
            {
                return;
            }
            Vector3 target = pathContainer.waypoints[nextPoint].position;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            if (transform.position.Equals(target) && ++nextPoint == pathContainer.waypoints.Length)
            {
                movementEndEvent.Invoke();
            }
        }
    }
}
