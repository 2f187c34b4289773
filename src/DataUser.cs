/// <summary>
/// Public mutable fields start as: Energy 0, Coin, Milk and Glass 12345, Speed 1.0.
/// </summary>
public class DataUser {
    public int Energy;
    public int Coin = 12345;
    public int Milk = 12345;
    public int Glass = 12345;
    public float Speed = 1.0f;
}
