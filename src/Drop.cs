/*
 * Falling particle drop spawned by Rain. It sinks at Rain.speed and drifts sideways toward the far
 * edge. Once it passes that edge by a margin, or is lost, it releases its particle child so the
 * trail can finish before the drop is destroyed.
 */
using UnityEngine;

public class Drop : Entity {
    public float deviation;
    const float margin = .5f;

    void Start() {
        // A drop spawned left of centre drifts right, and one spawned to the right drifts left, at
        // 0.5 to 2.5 units per second.
        deviation = Random.Range(0.5f, 2.5f) * (transform.position.x < 0 ? 1 : -1);
        onLost += Detach;
    }

    public override Vector3 MoveUpdate(float _delta, Vector3 _base)
    {
        // Movement uses Time.deltaTime rather than _delta and ignores _base.
        Vector3 res = transform.position + Vector3.up * -1 * Rain.speed * Time.deltaTime * Control.globalMult + Vector3.right * deviation * Time.deltaTime * Control.globalMult;

        if((deviation >= 0 && res.x > (Control.limit + margin)) || (deviation <= 0 && res.x < -1f * (Control.limit + margin))) {
            Detach();
            Destroy(gameObject);
        }

        return res;
    }

    void Detach(Entity _ent = null) {
        // Turning looping off and unparenting the child lets the emitted particles play out after
        // the drop is gone.
        transform.GetChild(0).GetComponent<ParticleSystem>().loop = false;
        transform.GetChild(0).parent = null;
    }
}
