using UnityEngine;

/// <summary>
/// Gives other parts a reference to the head's Rigidbody and its owning hero.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class HeroHead : MonoBehaviour
{
    public Hero MyParentHero { get; private set; }
    public Rigidbody MyRigidbody { get; private set; }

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
}
