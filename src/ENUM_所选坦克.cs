/// <summary>
/// Declares no named values; a field of this type starts at 0.
/// </summary>
public enum ENUM_所选坦克
{
}
