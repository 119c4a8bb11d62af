/*
 * Blurs a bitmap with a 3×3 convolution whose centre weight is adjustable, handing the pass to
 * Conv3x3.
 */
using System;
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class GaussianBlurBitmapFilter : MatrixBitmapFilter
    {
        int weight;


        public GaussianBlurBitmapFilter()
        {
        }

        public GaussianBlurBitmapFilter(int weight)
        {
            this.weight = weight;
        }

        public int Weight
        {
            get { return weight; }
            // Raises WeightChanged on every assignment, even of the same value; the constructor
            // sets the field without raising it.
            set
            {
                weight = value;
                OnWeightChanged(EventArgs.Empty);
            }
        }

        public event EventHandler WeightChanged;
        protected virtual void OnWeightChanged(EventArgs e)
        {
            if (WeightChanged != null)
                WeightChanged(this, e);
        }

        public override Bitmap Apply(Bitmap bitmap)
        {
            ConvMatrix m = new ConvMatrix();
            // Corners are 1, edges 2 and the centre is weight, so Factor weight + 12 equals the
            // sum of all nine entries. Weight 4 gives 16; the default weight 0 gives 12 and leaves
            // the centre pixel out.
            m.SetAll(1);
            m.Pixel = weight;
            m.TopMid = m.MidLeft = m.MidRight = m.BottomMid = 2;
            m.Factor = weight + 12;
            return Conv3x3(bitmap, m);
        }
    }
}
