/// <summary>
/// Declares no named values, so a field of it starts at 0.
/// </summary>
public enum JiFeiType
{
}
