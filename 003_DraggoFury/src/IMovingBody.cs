/// <summary>
/// A body whose rotatable flag is read and set through methods, with a vertical velocity.
/// </summary>
public interface IMovingBody
{
    bool IsRotatable();
    void IsRotatable(bool value);
    float YVelocity { get; }
}
