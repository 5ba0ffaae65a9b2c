/*
 * Spinning bar of rock balls around the entity's pivot. The bar is built from up to 18 named
 * children, laid out on one line or as a cross, and any ball touched without wings calls
 * HitMegaBrick. Static lastRot carries the previous bar's starting angle so that the next bar
 * starts at a clearly different angle.
 */
using UnityEngine;
using System.Collections.Generic;

public class BrickRotate : Entity {
    Audio.Loop audio;
    bool sound;
    int balls;
    List<GameObject> bawls;

    static float lastSpeed = 1;
    static float lastRot;

    float rotSpeed = 100;
    const float originalRotSpeed = 100;

    public override void OnEnablet()
    {
        // Children named "1" to "18" are looked up once and cached for pooled reuse.
        if(bawls == null) {
            bawls = new List<GameObject>();

            for(int i=1;i<=18;i++)
                bawls.Add(transform.Find(i.ToString()).gameObject);
        }

        base.OnEnablet();

        sound = false;
        rotSpeed = originalRotSpeed;

        bool clock = Random.Range(0f, 1f) < .5f;
        // Beyond 10000 metres, a bar has 4 to 6 balls instead of 3 to 5 and a 25% chance of a
        // cross. The int Random.Range excludes its max, hence max+1.
        int max = LevelSystem.instance.metros > 10000 ? 6 : 5;
        int min = LevelSystem.instance.metros > 10000 ? 4 : 3;
        bool cross = LevelSystem.instance.metros > 10000 && Random.value < .25f;

        balls = Random.Range(min, max+1);
        // checkpoint is the slot, out of balls+1, that stays empty at the pivot. For example, with
        // balls=4 and checkpoint=1, balls sit at offsets -1, 1, 2 and 3 steps.
        int checkpoint = Random.Range(0, balls);

        if(LevelSystem.instance.metros > 10000) {
            if(Mathf.Abs(transform.position.x) > .2f) {
                // Off-centre long bars keep at least two slots on each side of the pivot.
                checkpoint = Mathf.Clamp(checkpoint, 2, balls-2);
            }
        }

        if(Mathf.Abs(transform.position.x) < .2f) {
            checkpoint = Mathf.Clamp(checkpoint, 0, 2);
        }

        if(cross) {
            balls = 4;
            checkpoint = 2;
        }

        float distOrigin = .74f;

        int idx = 0;

        for(int i=0;i<balls+1;i++) {
            float x = 0f;

            if(i != checkpoint) {
                idx ++;

                // The step is 0.74 units, scaled by aspect/0.625, so that spacing and ball size
                // follow the screen width; the factor is 1 at an aspect of 0.625.
                x = (i - checkpoint) * distOrigin * Camera.main.aspect / 0.625f;
                // In a cross, slots before the pivot lie on x and slots after it lie on y. Each
                // one is mirrored through the pivot by a second child at idx+balls-1, which gives
                // 8 balls.
                if(cross) {
                    Transform child = bawls[idx - 1].transform;
                    child.gameObject.SetActive(true);
                    Vector3 pos_or = Vector3.right * x;
                    if(i > checkpoint) {
                        pos_or = Vector3.up * x;
                    }
                    child.position = transform.position + pos_or;
                    child.localScale = Vector3.one * Camera.main.aspect / 0.625f;
                    child.localRotation = Quaternion.Euler(0, 0, Random.Range(0f, 360));

                    child = bawls[idx + balls - 1].transform;
                    child.gameObject.SetActive(true);
                    child.position = transform.position - pos_or;
                    child.localScale = Vector3.one * Camera.main.aspect / 0.625f;
                    child.localRotation = Quaternion.Euler(0, 0, Random.Range(0f, 360));
                }
                else {
                    Transform child = bawls[idx - 1].transform;
                    child.gameObject.SetActive(true);
                    child.position = transform.position + Vector3.right * x;
                    child.localScale = Vector3.one * Camera.main.aspect / 0.625f;
                    child.localRotation = Quaternion.Euler(0, 0, Random.Range(0f, 360));
                }
            }
        }

        // Skip the mirrored children as well, so that the loop below turns off only unused ones;
        // with a plain 4-ball bar, children 5 to 18 are disabled.
        if(cross) {
            idx += balls;
        }

        idx ++;
        for(;idx <= 18; idx++) {
            bawls[idx-1].SetActive(false);
        }

        if(clock) rotSpeed *= -1;
        // Speed varies by ±10%, plus half of speedProp's excess over 1; a speedProp of 1.4 gives a
        // factor of 1.1 to 1.3.
        float rnd = Random.Range(.9f, 1.1f) + (Control.speedProp - 1) / 2;
        rotSpeed *= rnd;

        float delimiter = 50;
        // The new start angle is 50 to 130 degrees away from lastRot, on a randomly chosen side.
        float up = Random.Range(lastRot - delimiter, lastRot - (180 - delimiter));
        float down = Random.Range(lastRot + delimiter, lastRot + (180 - delimiter));
        float selected = Random.value < .5f ? up : down;

        transform.rotation = Quaternion.Euler(0, 0, selected);

        lastSpeed = rnd * Control.speedProp;
        lastRot = selected;
    }
    
    public override void Hazarded() {
        Die();
    }

    public override void CheckCollision() {
        if(doCarry) return;

        if(Control.instance.GetHitRect().Contains(ClosestPoint()) && (    !Control.instance.wings)) {
            Control.instance.HitMegaBrick();
        }
    }

    public void ThunderStruck() {
        Die();
    }

    public override void GameUpdate(float _delta)
    {
        float currentRot = transform.rotation.eulerAngles.z;
        currentRot += rotSpeed * _delta;

        transform.rotation = Quaternion.Euler(0, 0, currentRot);

        // The fireball sound plays once per enable, when the bar first drops below y = 0.
        if(transform.position.y < 0 && !sound) {
            sound = true;
            Audio.instance.Play(Audio.Clips.Fireball, 1, transform.position.x / Control.limit);
        }

        for(int i=0;i<bawls.Count;i++) {
            Transform ball = bawls[i].transform;
            // Each ball's x scale sign follows the spin direction, and the ball rolls at 300
            // degrees per second against that sign.
            if(Mathf.Sign(ball.localScale.x) != (rotSpeed < 0 ? -1 : 1)) {
                ball.localScale = new Vector3(-ball.localScale.x, ball.localScale.y, ball.localScale.z);
            }
            ball.localRotation = Quaternion.Euler(0, 0, ball.localRotation.eulerAngles.z - 300 * _delta * Mathf.Sign(ball.localScale.x));
        }
    }

    public void Die() {
        MorceauxFX.Make(transform.position);
        EntityPool.Despawn(this);
    }
}
