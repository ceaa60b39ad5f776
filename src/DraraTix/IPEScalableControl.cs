namespace DraraTix
{
    /// <summary>
    /// Marks a container whose CaptionLabel takes the caption font and alignment.
    /// </summary>
    public interface IPEScalableControl
    {
    }
}
