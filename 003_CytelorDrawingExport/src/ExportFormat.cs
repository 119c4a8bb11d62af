/*
 * Enumerations naming the image encoder formats, the export targets (including multi-frame ones)
 * and the TIFF compression choices.
 */
namespace Cytelor.Drawing.Export
{
	public enum TiffCompression
	{
		CompressionNone = 6,
		CompressionLZW = 2
	}

	public enum EncoderFormat
	{
		Bmp,
		Gif,
		Jpeg,
		Png,
		Tiff
	}

	public enum ExportFormat
	{
		Bmp,
		Gif,
		Jpeg,
		Png,
		Tiff,
		AnimatedGif,
		MultiframeTiff
	}
}
