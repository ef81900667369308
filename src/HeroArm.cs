/*
 * Moves the arm by setting a ConfigurableJoint target position along x: -2 when winding up during
 * a jump, -1.25 for a normal punch, -0.75 for a full-charge punch and -1.5 when the punch ends.
 */
using UnityEngine;

[RequireComponent(typeof(ConfigurableJoint))]
public class HeroArm : MonoBehaviour
{
    public Hero MyParentHero { get; private set; }
    public ConfigurableJoint MyConfigurableJoint { get; private set; }
    public Rigidbody MyRigidbody { get; private set; }

    // Use this for initialization
    void Awake()
    {
        MyParentHero = GetComponentInParent<Hero>();
        MyConfigurableJoint = GetComponent<ConfigurableJoint>();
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

    public void WindUp()
    {
        MyConfigurableJoint.targetPosition = new Vector3(-2, 0, 0);
    }

    public void Punch(bool isSuperPunch)
    {
        if (isSuperPunch)
            MyConfigurableJoint.targetPosition = new Vector3(-0.75f, 0, 0);
        else
            MyConfigurableJoint.targetPosition = new Vector3(-1.25f, 0, 0);

        // Arms the fist so its next fixed steps check for hits; HeroFist calls EndPunch once a hit
        // resolves or the fist moves back.
        this.MyParentHero.MyFist.Punch (isSuperPunch);
    }

    public void EndPunch()
    {
        MyConfigurableJoint.targetPosition = new Vector3(-1.5f, 0, 0);
    }
}
