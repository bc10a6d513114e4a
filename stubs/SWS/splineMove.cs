// Small replacement of the SWS waypoint asset's splineMove: moves its object along the waypoints in straight steps.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed;
        int next;
        float pausedUntil;

        void Update()
        {
            if (Time.time < pausedUntil || next >= waypoints.Length) return;
            Vector3 gap = waypoints[next].position - transform.position;
            float step = speed * Time.deltaTime;
            if (gap.magnitude <= step) transform.position = waypoints[next++].position;
            else transform.position += gap * (step / gap.magnitude);
        }

        // 0 pauses until Resume; more resumes by itself after that many seconds.
        public void Pause(float seconds) { pausedUntil = seconds == 0 ? float.PositiveInfinity : Time.time + seconds; }
        public void Resume() { pausedUntil = 0; }
        public void ChangeSpeed(float value) { speed = value; }
    }
}
