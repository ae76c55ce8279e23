/// <summary>
/// Enumerates three item effect choices, with None meaning no effect.
/// </summary>
public enum ItemEffect
{
    /// <summary>
    /// Pulsing is 0, so an unset ItemEffect defaults to Pulsing, not None.
    /// </summary>
    Pulsing, Fade, None
}
