/*
 * Enumerates four zoom choices: fit to width, height, best, or original.
 */
namespace ScanNTagApplication
{
    public enum ZoomModes
    {
        FitWidth,
        FitHeight,
        FitBest,
        OriginalZoom
    }
}
