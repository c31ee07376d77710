namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Built by DrawingSurface; nothing calls it further.
    /// </summary>
    public class Range
    {
    }
}
