/*
 * Hazard with a fixed 0.1 by 0.1 half-size box that calls HitMegaBrick in every LateUpdate where
 * the player's hit rect overlaps it, unless the player has wings.
 */
using UnityEngine;

public class BrickFireball : MonoBehaviour {
    float col_x = .1f;
    float col_y = .1f;

    public Vector2 GetSize() {
        return new Vector2(col_x, col_y);
    }

    public Vector3 ClosestPoint() {
        Vector2 size = GetSize();
        Vector3 point = transform.position;
        // The player's offset is clamped to the box and shifted back, which gives the box point
        // nearest the player. An offset of (0.5, -0.03) becomes (0.1, -0.03).
        point = Control.instance.player.transform.position - transform.position;
        point.x = Mathf.Clamp(point.x, -1 * size.x, size.x);
        point.y = Mathf.Clamp(point.y, -1 * size.y, size.y);

        point += transform.position;

        Debug.DrawLine(transform.position, point, Color.green);

        return point;
    }

    public void LateUpdate()
    {
        if(Control.instance.GetHitRect().Contains(ClosestPoint()) && (    !Control.instance.wings)) {
            Control.instance.HitMegaBrick();
        }
    }

    void Die()
    {

    }
}
