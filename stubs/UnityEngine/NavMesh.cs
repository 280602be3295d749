// Stand-in for Unity's UnityEngine navigation types. No navmesh is baked here, so the whole ground counts
// as walkable: NavMesh.SamplePosition finds the source point itself; a NavMeshAgent walks straight toward
// its destination at its speed each frame.
namespace UnityEngine
{
    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2,
        GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public bool hit { get; set; }
    }

    public static class NavMesh
    {
        /// <summary>The whole ground is walkable: the nearest walkable point is the source point itself, at distance 0.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int allowedMask)
        {
            // maxDistance and allowedMask are ignored and the result is always true, whereas Unity
            // returns false when no navmesh point lies within maxDistance.
            hit = new NavMeshHit { position = sourcePosition, distance = 0f, hit = true };
            return true;
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
    }

    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        bool destSet;
        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
        public float stoppingDistance { get; set; }
        public bool autoBraking { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int avoidancePriority { get; set; } = 50;
        public bool updateRotation { get; set; } = true;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public Vector3 velocity { get; private set; }
        public bool hasPath { get; private set; }
        public Vector3 destination { get { return destSet ? dest : transform.position; } set { SetDestination(value); } }
        public float remainingDistance { get { return destSet ? (dest - transform.position).magnitude : 0f; } }
        public Vector3 desiredVelocity
        {
            get
            {
                Vector3 d = dest - transform.position;
                return hasPath && d.magnitude > stoppingDistance ? d.normalized * speed : Vector3.zero;
            }
        }
        static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }

        public bool SetDestination(Vector3 target)
        {
            // No path is computed, so this always returns true; Unity's agent returns false when
            // the path request fails.
            dest = target;
            destSet = true;
            hasPath = true;
            return true;
        }
        /// <summary>Unity 4: stops moving along the current path (the path is dropped).</summary>
        public void Stop() { hasPath = false; velocity = Vector3.zero; }
        /// <summary>
        /// stopUpdates is ignored here.
        /// </summary>
        public void Stop(bool stopUpdates) { Stop(); }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; velocity = Vector3.zero; return true; }
        public void Move(Vector3 offset) { transform.position += offset; }

        internal override bool HasEngineUpdate { get { return true; } }
        internal override void EngineUpdate()
        {
            if (!hasPath) { velocity = Vector3.zero; return; }
            Vector3 pos = transform.position;
            Vector3 d = dest - pos;
            float step = speed * Time.deltaTime, left = d.magnitude - stoppingDistance;
            if (left <= step)
            {
                Vector3 end = stoppingDistance > 0f && d.magnitude > 0f ? pos + d.normalized * Mathf.Max(left, 0f) : dest;
                velocity = Time.deltaTime > 0f ? (end - pos) / Time.deltaTime : Vector3.zero;
                transform.position = end;
                hasPath = false;
                return;
            }
            // The agent moves at full speed from its first frame, in a straight line; unlike
            // Unity's agent, it never reads acceleration, autoBraking, radius or the avoidance
            // settings.
            Vector3 move = d.normalized * step;
            velocity = move / Time.deltaTime;
            transform.position = pos + move;
            if (updateRotation && Flat(d).sqrMagnitude > 0f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Flat(d)), angularSpeed * Time.deltaTime);
        }
    }
}
