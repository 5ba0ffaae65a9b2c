/*
 * Base behaviour for pooled objects that scroll down the screen toward the player. EntityPool
 * hands an instance out, calls OnEnablet to reset it and keeps it in activeEntities. AllUpdate
 * then drives each active instance through LeUpdate, which moves it via MoveUpdate, runs
 * GameUpdate, and despawns it once it falls to the final height. Movement can be bent toward a
 * target x, pulled toward the player while magnetized, or made lateral. Carry temporarily replaces
 * scrolling with an eased move to a point. Subclasses override the virtual hooks for per-type
 * behaviour and collision.
 */
using System.Collections.Generic;
using UnityEngine;

public class Entity : MonoBehaviour
{



    #region Editor Variables

    /// <summary>
    /// Number of instances EntityPool creates in advance for this prefab.
    /// </summary>
    public int poolCount;

    #endregion
    #region Variables
    public bool magnetic = true;

    public bool active = false;

    public bool dashMagnetic = false;

    public System.Action<Entity> onLost;

    /// <summary>
    /// Height at or below which LeUpdate despawns the entity. It is -10 for objects tagged
    /// "Scenario"; otherwise it keeps its last value, which starts at -7.7 or is set by
    /// ExtendFinal, since OnEnablet does not reset it.
    /// </summary>
    float final = -7.7f;

    public float col_x = 0.4f;
    public float col_y = 0.4f;

    public bool direction = false;
    public bool doLateral = false;

    public bool xTargeted = false;
    public float xTarget = 0f;

    /// <summary>
    /// Position at spawn, used as the start point for the xTargeted interpolation.
    /// </summary>
    public Vector3 original;

    Vector3 prefabScale;
    bool gotScale = false;
    float lastTime = 0f;

    Vector3 carryTarget;
    public bool doCarry = false;

    /// <summary>
    /// Latch read and written by IsMagnetized; it is cleared on enable and on disable.
    /// </summary>
    public bool alreadyMagnetized = false;

    #endregion

    public virtual void OnCreatet()
    {

    }

    public virtual void OnEnablet()
    {
        if (!gotScale) 
        {
            // The scale is read once, at the first enable, and restored on every later enable so
            // scale changes made while in use do not carry over.
            prefabScale = transform.localScale;
            gotScale = true;
        }

        transform.localScale = prefabScale;

        original = transform.position;
        alreadyMagnetized = false;
        lastTime = Time.realtimeSinceStartup;

        if (gameObject.tag == "Scenario") 
        {
            final = -10f;
        }
    }

    public virtual void OnDisablet()
    {
        alreadyMagnetized = false;
        if (doCarry) 
        {
            doCarry = false;
        }
    }

    public void ExtendFinal(float _final)
    {
        final = _final;
    }

    #region Update

    public static void AllUpdate()
    {
        // The loop runs over a copy because LeUpdate can despawn entities, which removes them from
        // activeEntities in the middle of the loop.
        EntityPool.activeEntitiesTemp.Clear();
        EntityPool.activeEntitiesTemp.AddRange(EntityPool.activeEntities);

        float bDelta = Time.deltaTime;
        // Shared downward displacement for this frame; for example, speed 5 with both multipliers
        // at 1 and deltaTime 0.02 gives (0, -0.1, 0).
        Vector3 bDeltaVector = Vector3.up * -1f * Control.speed * bDelta * Control.speedMult * Control.globalMult;
        for (int i = 0; i < EntityPool.activeEntitiesTemp.Count; i++) 
        {
            if(EntityPool.activeEntitiesTemp[i].active)
                EntityPool.activeEntitiesTemp[i].LeUpdate(Time.deltaTime, bDeltaVector);
        }
    }

    public void LeUpdate(float _deltaTime, Vector3 _baseMove)
    {

        if (!doCarry)
        {
            Vector3 bMove = MoveUpdate(_deltaTime, _baseMove);
            if (active) 
            {
                transform.position = bMove;
            }

            if (transform.position.y <= final)
            {
                if (onLost != null)
                {
                    onLost.Invoke(this);
                }
                OnLost();
                EntityPool.Despawn(this);
            }


            // Despawn clears active, so an entity that was just lost skips GameUpdate.
            if (active) 
            {
                GameUpdate(_deltaTime);
            }
        }
        else 
        {
            // While the entity is carried, scrolling, the lost test and GameUpdate are all
            // skipped.
            Carry(carryTarget);
        }

    }

    public virtual void OnLost()
    {
        
    }

    public void Carry(Vector3 _position)
    {
        // Setting the flag here means a direct call keeps carrying on later frames through
        // LeUpdate.
        doCarry = true;
        carryTarget = _position;
        // Colliders stay off during the carry, so the entity cannot collide on the way.
        foreach (var bCol in GetComponents<Collider2D>())
        {
            bCol.enabled = false;
        }

        // Each frame eases a fraction deltaTime*3 of the remaining distance, about 5% at 60 fps.
        Vector3 bTarget = Vector3.Lerp(transform.position, carryTarget, Time.deltaTime * 3f);

        // Within 0.5 units the carry ends: z is set to 0.02, colliders come back and OnEnablet
        // resets scale and original. OnEnablet runs before the final position write, so original
        // holds the position from before this last step.
        if (Vector3.Distance(carryTarget, transform.position) < 0.5f) 
        {
            bTarget.z = 0.02f;
            doCarry = false;

            foreach (var bCol in GetComponents<Collider2D>())
            {
                bCol.enabled = true;
            }

            OnEnablet();
        }
        transform.position = bTarget;
    }

    public virtual void GameUpdate(float _delta)
    {

    }

    public bool IsMagnetized(Vector3 _newPos)
    {
        // An entity is a candidate when it is magnetic and the global magnet or a dash is on, or
        // when it is dash-only magnetic during a dash.
        bool bOut = (magnetic && (Control.magnetic || Control.instance.iDash > 0f)) || (dashMagnetic && Control.instance.iDash > 0f);
        // Magnetism engages only once the new position is below y = 2.
        bool bDashMagnetized = (_newPos.y < 2f);

        bool bOverstateDashMagnetized = bOut && bDashMagnetized;

        // Dash-only entities drop the latch as soon as the dash ends.
        if (dashMagnetic && !magnetic && Control.instance.iDash <= 0f)
        {
            alreadyMagnetized = false;
            bOverstateDashMagnetized = false;
        }

        // Once latched, the entity stays magnetized on later frames even after the conditions
        // lapse.
        bOverstateDashMagnetized = alreadyMagnetized || bOverstateDashMagnetized;
        alreadyMagnetized = bOverstateDashMagnetized;

        return bOverstateDashMagnetized;
    }
    public virtual Vector3 MoveUpdate(float _delta, Vector3 _deltaBase)
    {

        if (Control.dead) 
        {
            // Nothing moves while the player is dead.
            return transform.position;
        }

        float bCTime = _delta;
        Vector3 bActualPos = transform.position + _deltaBase;

        if (xTargeted) 
        {
            float bPCoordinate = Control.instance.player.transform.position.y;
            // Fraction of the way from the spawn height to the player's height. Example: original
            // (0, 10), player y -5 and xTarget 3 at current y 5 give 5/15, so x = 1.
            float bProgress = (original.y - bActualPos.y) / Mathf.Abs(original.y - bPCoordinate);
            float bActualBalance = original.x + bProgress * (xTarget - original.x);
            bActualPos.x = bActualBalance;
        }

        if (IsMagnetized(bActualPos)) 
        {
            float bLimit = 0.25f + Control.limit;

            float bPlayerX = Control.instance.player.transform.position.x;

            // Wraps x across the band of half-width bLimit before steering.
            if (transform.position.x > bLimit) 
            {
                transform.position -= Vector3.right * bLimit * 2f;
            }
            if (transform.position.x < -1f * bLimit)
            {
                transform.position += Vector3.right * bLimit * 2f;
            }

            // The horizontal step scales the offset from the player by speed*speedMult divided by
            // the vertical gap, so the step grows as the gap closes.
            bActualPos.x = transform.position.x + (transform.position.x - bPlayerX) / ((Control.instance.player.transform.position.y - transform.position.y) / (Control.speed * Control.speedMult)) * _delta;

            // Descends from the current position, dropping the base scroll, at 15 to 30 units per
            // second depending on the clamped term, and never below the player's height.
            bActualPos.y = Mathf.Clamp(transform.position.y - (2f - Mathf.Clamp01((transform.position.y - (Control.instance.player.transform.position.y - transform.position.y)) / 7f)) * 15f * _delta, Control.instance.player.transform.position.y, float.MaxValue);

            if (bActualPos.y <= Control.instance.player.transform.position.y) 
            {
                // On reaching the player's height the entity snaps to the player's x.
                bActualPos.x = Control.instance.player.transform.position.x;
            }
        }
        else if(doLateral) 
        {
            // Moves at FireBall.speed, to the left when direction is true, and spins the first
            // child at 500 degrees per second.
            bActualPos += _delta * FireBall.speed * Vector3.right * (direction? -1f : 1f);

            transform.GetChild(0).rotation = Quaternion.Euler(transform.GetChild(0).rotation.eulerAngles + new Vector3(0f, 0f, _delta * -500f * (direction ? -1f : 1f)));
        }

        return bActualPos;
    }
    #endregion

    public virtual Vector2 GetSize()
    {
        // Half-extents of the collision box.
        return new Vector2(col_x, col_y);
    }

    #region Collision
    public virtual Vector3 ClosestPoint()
    {
        return ClosestPoint(Control.instance.player.transform.position);
    }

    public virtual Vector3 ClosestPoint(Vector3 _destiny)
    {
        Vector2 bSize = GetSize();
        Vector3 bMyPos = transform.position;

        // The offset from this entity to the destination is clamped into the box and shifted back.
        // With half-size 0.4 and offset (1, 0.1), the result is position + (0.4, 0.1); z is not
        // clamped.
        bMyPos = _destiny - transform.position;


        bMyPos.x = Mathf.Clamp(bMyPos.x, -1f * bSize.x, bSize.x);
        bMyPos.y = Mathf.Clamp(bMyPos.y, -1f * bSize.y, bSize.y);
        bMyPos += transform.position;
        return bMyPos;
    }

    public void LateUpdate()
    {
        // Collision is checked only while the entity is within 2 units above the player, or below
        // the player.
        if (transform.position.y < Control.instance.player.transform.position.y + 2f) 
        {
            CheckCollision();
        }
    }

    public virtual void CheckCollision()
    {

    }
    #endregion

    public virtual void Hazarded()
    {

    }
}
