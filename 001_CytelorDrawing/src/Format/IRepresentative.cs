namespace Cytelor.Drawing.Format
{
	/// <summary>
	/// Specificates an object that can generate its original
	/// </summary>
	public interface IRepresentative<originalType>
	{
		/// <summary>
		/// Builds a fresh live object from this serializable form.
		/// </summary>
		originalType GenerateOriginal();
	}
}
