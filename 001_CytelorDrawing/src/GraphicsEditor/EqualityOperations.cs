using System;
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Provides with methods that may be used to compare
    /// two graphic entities in order to check whether they are equal or not.
    /// </summary>
    public static class EqualityOperations
    {
        /// <summary>
        /// Only solid brushes can compare equal; any other brush type returns false even against
        /// itself. Either argument being null throws on the GetType call.
        /// </summary>
        public static bool BrushEquals(Brush b1, Brush b2)
	    {
	        Type t1 = b1.GetType();
            Type t2 = b2.GetType();

            //check whether they are of the same class
            if (!t1.Equals(t2)) 
            {
                return false;
            }
	    
            // Exact type match, so a subclass of SolidBrush falls through to false.
            if (t1.Equals(typeof(SolidBrush)))
            {
                SolidBrush solidBrush1 = (SolidBrush)b1;
                SolidBrush solidBrush2 = (SolidBrush)b2;
            
                return (solidBrush1.Color.Equals(solidBrush2.Color));
            }

		    //not supported		
            return false;
        }
    }
}
