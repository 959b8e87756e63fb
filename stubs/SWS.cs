// Small working replacement of the asset-store package Simple Waypoint System (SWS.splineMove), with only
// the members that the scripts call: it moves its object along its waypoints, round and round, unless paused.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints = new Transform[0];
        public float speed = 5f;
        bool paused;
        int next;

        public void Pause() => paused = true;

        public void Resume() => paused = false;

        void Update()
        {
            if (paused || waypoints.Length == 0) return;
            var d = waypoints[next].position - transform.position;
            float length = (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            float k = length <= speed * Time.deltaTime ? 1f : speed * Time.deltaTime / length;
            transform.position += new Vector3(d.x * k, d.y * k, d.z * k);
            if (k == 1f) next = (next + 1) % waypoints.Length;
        }
    }
}
