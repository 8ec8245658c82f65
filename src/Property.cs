/// <summary>
/// Mutable entry for one player property; Player changes value in place through the reference held
/// in its dictionary.
/// </summary>
public class Property
{
    public eProperty type;
    public long value;
}
