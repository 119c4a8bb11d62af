using System;
using System.Text;
using System.IO;

using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Publish
{
	/// <summary>
	/// A publish target for thumbnails.  This type of publish target uses the <see cref="ThumbnailProperties">ThumbnailProperties</see> class to determine the dimensions and graphical options of the resulting thumbnail.
	/// </summary>
	public class ThumbnailPublishItem : PublishItem
	{
		private string parentName;

		private ThumbnailProperties properties = new ThumbnailProperties();

		/// <summary>
		/// Initializes a new instance of the <see cref="ThumbnailPublishItem">ThumbnailPublishItem</see> class.
		/// </summary>
		public ThumbnailPublishItem()
		{
		}

		/// <summary>
		/// Gets or sets the name of the drawing which this thumbnail represents.
		/// </summary>
		public string ParentName
		{
			get
			{
				return this.parentName;
			}
			set
			{
				this.parentName = value;
				// The name is rebuilt from the current NameFormat only when ParentName is set, so
				// a later change to Properties or its format leaves the name stale until
				// ParentName is assigned again. With the default format "DRAWING_NAME.thumbnail",
				// a parent named "plan" gives "plan.thumbnail".
				this.formattedName = this.name = properties.NameFormat.Replace("DRAWING_NAME", parentName);
			}
		}

		/// <summary>
		/// Gets a <see cref="Stream">Stream</see> object representing the current <see cref="PublishItem">PublishItem</see>.
		/// </summary>
		/// <returns>A <see cref="Stream">Stream</see> object representing the current <see cref="PublishItem">PublishItem</see>.</returns>
		public override Stream GetStream()
		{
			MemoryStream stream = new MemoryStream();

			// A clone is encoded so the shared encoder keeps its full-size drawing list for the
			// main image.
			Export.DrawingEncoder encoder = (Export.DrawingEncoder)Encoder.Clone();
			// Only the first drawing of the encoder is turned into a thumbnail, so the encoder
			// must hold at least one drawing.
			encoder.Drawings = new Format.FileDrawing[] { properties.CreateThumbnailDrawing(Encoder.Drawings[0]) };
			encoder.Encode();
			encoder.Save(0, stream);
			// Rewound so the caller reads the encoded image from the start.
			stream.Position = 0;

			return stream;
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not this object has a thumbnail.
		/// </summary>
		public override bool HasThumbnail
		{
			get
			{
				// A thumbnail never carries a thumbnail of its own, so setting this is ignored.
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the properties of this thumbnail.
		/// </summary>
		public ThumbnailProperties Properties
		{
			get
			{
				return this.properties;
			}
			set
			{
				this.properties = value;
			}
		}

		/// <summary>
		/// Gets or sets the thumbnail associated with this drawing.
		/// </summary>
		public override ThumbnailPublishItem Thumbnail
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>The copied instance.</returns>
		public override object Clone()
		{
			ThumbnailPublishItem copy = (ThumbnailPublishItem)base.Clone();
			copy.Encoder = (Export.DrawingEncoder)this.Encoder.Clone();
			if (this.properties != null) {
				copy.properties = (ThumbnailProperties)this.properties.Clone();
			}
			return copy;
		}

		/// <summary>
		/// Creates a copy of this instance.  This does not copy the the <see cref="Drawings">Drawings</see> property of the encoder which could conserve large amounts of memory.
		/// </summary>
		/// <returns>The copied instance.</returns>
		public object CloneWithoutDrawing()
		{
			ThumbnailPublishItem copy = (ThumbnailPublishItem)base.Clone();
			// Unlike Clone, the encoder copy here leaves out the drawings, so GetStream on this
			// copy needs drawings assigned first.
			copy.Encoder = (Export.DrawingEncoder)this.Encoder.CloneWithoutDrawing();
			if (this.properties != null) {
				copy.properties = (ThumbnailProperties)this.properties.Clone();
			}
			return copy;
		}

		/// <summary>
		/// Disposes the object.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			if (this.properties != null) {
				this.properties.Dispose();
			}
		}
	}
}
