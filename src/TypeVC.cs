/// <summary>
/// Declares three named options, Alpha, ScaleX and Hide, with underlying values 0, 1 and 2.
/// </summary>
public enum TypeVC
{
    Alpha,
    ScaleX,
    Hide,
}
