/// <summary>
/// Rigidbody values that can be synced.
/// </summary>
public enum OnSerializeRigidBody 
{
    OnlyVelocity,

    OnlyAngularVelocity,

    /// <summary>
    /// All syncs both velocity and angular velocity together.
    /// </summary>
    All,
}
