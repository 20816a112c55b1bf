/// <summary>
/// Declares an empty class whose parameterless constructor does nothing.
/// </summary>
public class ColorSet
{
    public ColorSet()
    {
    }
}
