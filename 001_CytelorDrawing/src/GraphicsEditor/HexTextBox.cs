/*
 * Text box that edits an integer in hexadecimal. Value parses Text as hex and falls back to the
 * last assigned value. Setting Value writes uppercase hex and raises ValueChanged.
 */
using System;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class HexTextBox : System.Windows.Forms.TextBox
	{
		int val;
		
		int minimum;
		int maximum = 255;

		public HexTextBox()
		{
			Text = "0";
		}
		
		public int Value
		{
			get
			{
				int parsed;
				// For example, "1F" gives 31, and unparsable text such as "zz" returns val.
				if(int.TryParse(Text, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return parsed;
				return val;
			}
			set
			{
				val = value;
				// For example, 255 is written as "FF".
				Text = val.ToString("X");
				OnValueChanged(EventArgs.Empty);
			}
		}
		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged(EventArgs e)
		{
			if(ValueChanged != null) ValueChanged(this, e);
		}
		public int Minimum
		{
			get
			{
				return minimum;
			}
			set
			{
				minimum = value;
			}
		}
		public int Maximum
		{
			get
			{
				return maximum;
			}
			set
			{
				maximum = value;
			}
		}
	}
}
