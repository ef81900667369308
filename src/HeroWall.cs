using UnityEngine;

/// <summary>
/// Sends the boxer back towards the center of the screen if they hit the invisible wall behind them.
/// </summary>
public class HeroWall : MonoBehaviour
{
    public Hero MyParentHero { get; private set; }

    void Awake()
    {
        MyParentHero = GetComponentInParent<Hero>();
    }

    /// <summary>
    /// Any contact with the wall zeroes horizontal speed and pushes the body back toward the
    /// centre.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        Vector3 vel = MyParentHero.MyBody.MyRigidbody.velocity;
        vel.x = 0;
        MyParentHero.MyBody.MyRigidbody.velocity = vel;
        MyParentHero.MyBody.MyRigidbody.AddForce(
            MyParentHero.gameObject.transform.right * 1000, 
            ForceMode.Force);
    }
}
