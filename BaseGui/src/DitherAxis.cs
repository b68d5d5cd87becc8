namespace BaseGui
{
    /// <summary>
    /// One axis that a dither optimisation moves (a diode or a crystal stage). Its users keep one per axis.
    /// </summary>
    public class DitherAxis
    {
    }
}
