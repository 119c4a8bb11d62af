/*
 * Lists the three ways a thumbnail can be fitted into its frame.
 */
namespace Cytelor.Drawing.Publish
{
    public enum ThumbnailFitType
    {
        NoBorder,
        LeaveBorder,
        Custom
    }
}
