/// <summary>
/// Maps an int and elapsed seconds to an int, and has reset, update and release steps.
/// </summary>
public interface IProcessor
{
    int Compute(int ord, float numSeconds);
    void Reset();
    void Update();
    void Release();
}
