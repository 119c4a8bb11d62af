/*
 * Writes all bitmaps from GetBitmaps as one multi-frame GIF by saving each image as a single GIF
 * into a scratch MemoryStream and splicing slices of those byte arrays together. The first frame
 * adds its leading bytes and a fixed 19-byte block. Every frame then gets an 8-byte block that
 * carries the delay, followed by a slice of its own bytes, and one 0x3B byte closes the output.
 * When the target is itself a MemoryStream, only the first bitmap is quantized and saved as an
 * ordinary GIF.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;


namespace Cytelor.Drawing.Export
{
  public  class AnimatedGifBitmapEncoder : GifBitmapEncoder
    {
        public override bool SupportsMultiFrame
        { get { return true; } }

        public override string Name
        {
            get
            {
                return "Animated GIF";
            }
        }

        /// <summary>
        /// Delay per frame in milliseconds; Save divides it by ten, so any value under 10 writes
        /// zero and the remainder below ten is dropped.
        /// </summary>
        int delayTime=100;
        public int DelayTime
        {
            get { return delayTime; }
            set
            {
                delayTime = value;
                
            }
        }
     
        public override void Save(
           int index,
           System.IO.Stream stream)
        {
            if (bitmaps == null)
            {
                throw new System.ArgumentNullException("Bitmap to save can not be null");
            }

            ImageCodecInfo ImageEncoder = BitmapEncoder.GetEncoderInfo("image/gif");
            if (ImageEncoder == null)
            {
                throw new System.ArgumentException("Can not find encoder for image/gif");
            }

            // Memory targets take the single-frame path: the first bitmap is reduced with the
            // octree quantizer using MaxColors, saved, and the method returns without writing any
            // frame blocks.
            if (stream is System.IO.MemoryStream)
            {
                Quantizer quantizer = new OctreeQuantizer(this.MaxColors, 8);

                using (Bitmap quantized = quantizer.Quantize(GetBitmaps()[0]))
                {
                    quantized.Save(stream, ImageFormat.Gif);
                }
                return;
            }

            Image[] images=GetBitmaps();
            MemoryStream ms = new MemoryStream();
            byte[] controlBytes = new byte[8];
            byte[] block = null;
            Image b2;

            byte[] hdr = new byte[19];
            hdr[0] = 33;
            hdr[1] = 255;
            hdr[2] = 11;
            hdr[3] = 78;
            hdr[4] = 69;
            hdr[5] = 84;
            hdr[6] = 83;
            hdr[7] = 67;
            hdr[8] = 65;
            hdr[9] = 80;
            hdr[10] = 69;
            hdr[11] = 50;
            hdr[12] = 46;
            hdr[13] = 48;
            hdr[14] = 3;
            hdr[15] = 1;
            hdr[16] = 0;
            hdr[17] = 0;
            hdr[18] = 0;

            controlBytes[0] = 0x21;
            controlBytes[1] = 0xF9;
            controlBytes[2] = 0x04;
            controlBytes[3] = 0x9;
            // The delay is written as two bytes, low byte first, in tens of milliseconds:
            // DelayTime 100 gives 10, so the bytes are 10 and 0; 3000 gives 300, so the bytes are
            // 44 and 1.
            controlBytes[4] = (byte)((delayTime / 10) & 0xFF);

            controlBytes[5] = (byte)((delayTime / 10) >> 8);
            controlBytes[6] = 0x0;
            controlBytes[7] = 0x0;

            BinaryWriter writer = new BinaryWriter(stream);

            for (int i = 0; i < images.Length; i++)
            {
                b2 = images[i];
                b2.Save(ms, ImageFormat.Gif);
                block = ms.ToArray();

                // Only the first frame contributes its leading 781 bytes and the fixed 19-byte
                // block, so they appear once at the start of the output.
                if (i == 0)
                {
                    writer.Write(block, 0, 781);
                    writer.Write(hdr, 0, 19);

                }

                writer.Write(controlBytes, 0, 8);

                // Each frame's bytes from offset 789 up to, but not including, its final byte
                // follow its control block; the final byte of each saved GIF is skipped, and a
                // single 0x3B is written after the last frame instead.
                writer.Write(block, 789, block.Length - 790);

                if (i == images.Length - 1)
                {
                    writer.Write((byte)0x3b);
                }

                // Clearing the scratch stream keeps the next frame's ToArray from also containing
                // the previous frame's bytes.
                ms.SetLength(0);

            }
            // The writer is flushed but not disposed, so the caller's stream stays open after its
            // buffered bytes are pushed out.
            writer.Flush();

           
        }

        
	}
}
