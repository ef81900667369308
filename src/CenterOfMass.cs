using UnityEngine;

/// <summary>
/// Applies a custom centre of mass once at start, then disables itself so it costs no further
/// frames.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CenterOfMass : MonoBehaviour
{
    public Vector3 m_centerOfMass = Vector3.zero;

    public Rigidbody MyRigidbody { get; private set; }

	// Use this for initialization
	void Awake ()
    {
        MyRigidbody = GetComponent<Rigidbody>();
    }

    void Start()
    {
        // Runs in Start rather than Awake so other components' Awake has finished touching the
        // Rigidbody.
        MyRigidbody.centerOfMass = m_centerOfMass;
        this.enabled = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
}
