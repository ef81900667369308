/*
 * Tracks whether the body touches the object named Ground, which Jump uses to choose a full or
 * small jump, and knocks the hero out on entering the trigger named Ring Out Trigger.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class HeroBody : MonoBehaviour
{
    public Hero MyParentHero { get; private set; }
    public Rigidbody MyRigidbody { get; private set; }
    public bool IsGrounded { get; private set; }

    // Use this for initialization
    void Awake()
    {
        MyParentHero = GetComponentInParent<Hero>();
        MyRigidbody = GetComponent<Rigidbody>();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Ground")
        {
            IsGrounded = true;
        }
    }

    public void OnCollisionExit(Collision col)
    {
        if (col.gameObject.name == "Ground")
        {
            IsGrounded = false;
        }
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Ring Out Trigger")
        {
            // Damage of 99999 clamps health to 0 in OnHit and calls Die for a hero still standing.
            MyParentHero.OnHit (99999, "sfx-headshot");
        }
    }
}
