/*
 * Resolves punch hits in two stages: while Punch has armed the fist, OnCollisionEnter only records
 * which kind of object was struck and where, and the next FixedUpdate acts on the highest-priority
 * record, head before body before fist before ground. Head or body hits push both boxers apart and
 * damage the enemy, a fist clash pushes them apart without damage, and any hit ends the punch. The
 * punch also ends once the fist moves backward along its local x axis.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class HeroFist : MonoBehaviour
{
    public Hero MyParentHero { get; private set; }
    public Rigidbody MyRigidbody { get; private set; }
    public Collider MyCollider { get; private set; }

    // Use this for initialization
    void Awake()
    {
        MyParentHero = GetComponentInParent<Hero>();
        MyRigidbody = GetComponent<Rigidbody>();
        MyCollider = GetComponent<Collider>();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private bool m_isPunching = false;
    private bool m_isSuperPunch = false;
    /// <summary>
    /// Order doubles as priority: FixedUpdate acts on the lowest index flagged in a step.
    /// </summary>
    private enum HitPriorityIndex
    {
        Head, 
        Body, 
        Fist, 
        Environment, 
        MAX
    }
    /// <summary>
    /// One flag and contact point per target kind; flags are cleared each punching step, contact
    /// points only overwritten.
    /// </summary>
    private bool[] m_hitPriority = new bool[(int)HitPriorityIndex.MAX];
    private Vector3[] m_hitContactPoints = new Vector3[(int)HitPriorityIndex.MAX];
    private void ResetHits()
    {
        for (int i = 0; i < m_hitPriority.Length; ++i)
        {
            m_hitPriority[i] = false;
        }
    }

    /// <summary>
    /// Triggered by physics engine to handle punch hit interactions.
    /// </summary>
    void FixedUpdate()
    {
        if (!m_isPunching)
            return;

        int index = -1;
        for (int i = 0; i < m_hitPriority.Length; ++i)
        {
            if (m_hitPriority[i])
            {
                index = i;
                break;
            }
        }

        if (index >= 0)
        {
            // Head and body share one branch, so damage depends only on full charge: 30 with
            // sfx-headshot, otherwise 5 with sfx-bodyshot.
            switch ((HitPriorityIndex)index)
            {
                case HitPriorityIndex.Head:
                case HitPriorityIndex.Body:
                    this.OnFistHitAnything();
                    if (m_isSuperPunch)
                        this.OnFistDoDamage(30, 600, 2600, m_hitContactPoints[index], "sfx-headshot");
                    else
                        this.OnFistDoDamage(5, 600, 2200, m_hitContactPoints[index], "sfx-bodyshot");
                    break;
                case HitPriorityIndex.Fist:
                    this.OnFistHitAnything();
                    // A clash shoves the enemy 1200 along this fist's right and this hero 600
                    // back, then calls OnHit with 0 damage for the blocked sound and wiggle.
                    MyParentHero.MyEnemy.MyBody.MyRigidbody.velocity = Vector3.zero;
                    MyParentHero.MyEnemy.MyBody.MyRigidbody.AddForce(gameObject.transform.right * 1200, ForceMode.Force);
                    MyParentHero.MyBody.MyRigidbody.velocity = Vector3.zero;
                    MyParentHero.MyBody.MyRigidbody.AddForce(gameObject.transform.right * -600, ForceMode.Force);
                    MyParentHero.MyEnemy.OnHit(0, "sfx-blocked");
                    break;
                case HitPriorityIndex.Environment:
                    this.OnFistHitAnything();
                    break;
            }
        }

        // Cleared each punching step, so collisions from earlier steps never carry into the next
        // decision.
        ResetHits();

        Vector3 vel = MyRigidbody.velocity;
        // Velocity in the fist's local frame; negative x means the fist is travelling back, which
        // ends the punch even without a hit.
        vel = transform.InverseTransformVector(vel);
        if (vel.x < 0)
        {
            MyRigidbody.velocity = Vector3.zero;
            m_isPunching = false;
            MyParentHero.MyArm.EndPunch();
        }
    }

    public void Punch (bool isSuperPunch)
    {
        m_isPunching = true;
        m_isSuperPunch = isSuperPunch;
    }

    /// <summary>
    /// Slow down physics so you can see the hits.
    /// </summary>
    IEnumerator ConfirmHit()
    {
        Time.timeScale = 0;
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + .1f)
        {
            yield return null;
        }
        Time.timeScale = 1;
    }

    public void OnCollisionEnter(Collision col)
    {
        if (!m_isPunching)
            return;

        // Targets are told apart by object name only, so struck parts must be named Head, Body,
        // Fist or Ground.
        if (col.gameObject.name == "Head")
        {
            m_hitPriority[(int)HitPriorityIndex.Head] = true;
            m_hitContactPoints[(int)HitPriorityIndex.Head] = col.contacts[0].point;
        }
        else
        if (col.gameObject.name == "Body")
        {
            m_hitPriority[(int)HitPriorityIndex.Body] = true;
            m_hitContactPoints[(int)HitPriorityIndex.Body] = col.contacts[0].point;
        }
        else
        if (col.gameObject.name == "Fist")
        {
            m_hitPriority[(int)HitPriorityIndex.Fist] = true;
            m_hitContactPoints[(int)HitPriorityIndex.Fist] = col.contacts[0].point;
        }
        else
        if (col.gameObject.name == "Ground")
        {
            m_hitPriority[(int)HitPriorityIndex.Environment] = true;
            m_hitContactPoints[(int)HitPriorityIndex.Environment] = col.contacts[0].point;
        }
    }

    private void OnFistHitAnything()
    {
        MyRigidbody.velocity = Vector3.zero;
        m_isPunching = false;
        MyParentHero.MyArm.EndPunch();
    }

    private void OnFistDoDamage(int damage, float myKnockback, float theirKnockback, Vector3 contactPoint, string sfx)
    {
        // Both bodies' velocities are zeroed before the knockback forces so the push does not add
        // to existing motion; the hit effect then plays at the contact point.
        MyParentHero.MyEnemy.MyBody.MyRigidbody.velocity = Vector3.zero;
        MyParentHero.MyEnemy.MyBody.MyRigidbody.AddForce(gameObject.transform.right * theirKnockback, ForceMode.Force);

        MyParentHero.MyBody.MyRigidbody.velocity = Vector3.zero;
        MyParentHero.MyBody.MyRigidbody.AddForce(gameObject.transform.right * (-myKnockback), ForceMode.Force);

        MyParentHero.m_hitFx.transform.position = contactPoint;
        MyParentHero.m_hitFx.Play();

        MyParentHero.MyEnemy.OnHit(damage, sfx);
    }
}
